using System;

namespace Devart.SytaTor
{
	/// <summary>
	/// Identifiers the product's modules share.
	/// </summary>
	public static class Constants
	{
		/// <summary>
		/// The id of the SQL Server provider: its IoC container (ServiceManager.GetContainer) and
		/// the provider of its connections.
		/// </summary>
		public static readonly Guid SqlProviderId = new Guid("b495f8f1-8f69-49ef-9ea5-92a3410a1dd1");

		/// <summary>
		/// The id of the SQL Server debug engine.
		/// </summary>
		public static readonly Guid SqlServerDebugger = new Guid("28130bfe-a1a6-4844-8c1e-ab95a3cda1cf");

		/// <summary>
		/// The id of the SQL Server security manager module.
		/// </summary>
		public static readonly Guid SqlSecurityManagerModule = new Guid("90056651-b864-4314-9351-866549fc0bd3");

		/// <summary>
		/// The id of the SQL Server security manager tool window.
		/// </summary>
		public static readonly Guid SqlSecurityManagerToolWindow = new Guid("7F1883C8-BB38-429D-BF8A-14694BDE3794");
	}
}
