using System;

namespace Devart.SytaTor.SqlServer
{
	/// <summary>
	/// The SQL Server provider: its SQL documents are made by SqlDocumentFactory.
	/// </summary>
	public class SqlDatabaseProvider : IDatabaseProvider
	{
		public static readonly Guid SqlDocumentFactory = new Guid("9C2D4E61-0B7A-4F3E-8D15-2A6B9E0C7F48");

		public Guid SqlDocumentFactoryId => SqlDocumentFactory;
	}
}
