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
	}
}
