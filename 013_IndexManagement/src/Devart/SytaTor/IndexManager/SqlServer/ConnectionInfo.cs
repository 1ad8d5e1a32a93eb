/*
 * Holds the connection, database name, schema and table names that the SQL Server index manager
 * works against. All four come from the constructor and are exposed only through getters, so an
 * instance does not change through its public surface after construction.
 */
namespace Devart.SytaTor.IndexManager.SqlServer
{
	using System.Collections.Generic;
	using Devart.SytaTor;
	using Devart.SytaTor.IndexManager;

	internal class ConnectionInfo : IConnectionInfo
	{
		private IDataConnectionSupport connection;
		private string databaseName;
		private string schema;
		private IEnumerable<string> tables;

		/// <summary>
		/// Stores the arguments as given without null checks. tables keeps the caller's enumerable
		/// itself rather than a copy.
		/// </summary>
		public ConnectionInfo(IDataConnectionSupport connection, string databaseName, string schema, IEnumerable<string> tables)
		{
			this.connection = connection;
			this.DatabaseName = databaseName;
			this.schema = schema;
			this.tables = tables;
		}

		public IDataConnectionSupport GetConnection()
		{
			return this.connection;
		}

		private void SetConnection(IDataConnectionSupport value)
		{
			this.connection = value;
			return;
		}

		public string DatabaseName
		{
			get
			{
				return this.databaseName;
			}
			private set
			{
				this.databaseName = value;
			}
		}

		public string GetSchema()
		{
			return this.schema;
		}

		private void SetSchema(string value)
		{
			this.schema = value;
			return;
		}

		public IEnumerable<string> GetTables()
		{
			return this.tables;
		}

		private void SetTables(IEnumerable<string> value)
		{
			this.tables = value;
			return;
		}
	}
}
