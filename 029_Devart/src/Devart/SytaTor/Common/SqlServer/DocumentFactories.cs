using System;

namespace Devart.SytaTor.Common.SqlServer
{
	/// <summary>
	/// The ids of the SQL Server editor factories.
	/// </summary>
	public static class DocumentFactories
	{
		/// <summary>
		/// The editor factory of the SQL Server SQL documents.
		/// </summary>
		public static readonly Guid SqlServerCommonDocumentIdGuid = new Guid("6c1e5a52-5d1f-4f3e-9a57-2d8f0e3c7b41");
	}
}
