namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// A comparison side read from a live database through its connection.
	/// </summary>
	public class DatabaseMetadataProvider : IMetadataProvider
	{
		private string schemaName;

		public DatabaseMetadataProvider(IDataConnectionSupport connectionSupport)
		{
			ConnectionSupport = connectionSupport;
		}

		public IDataConnectionSupport ConnectionSupport { get; private set; }

		/// <summary>
		/// The database compared: the one set, else the connection's.
		/// </summary>
		public string SchemaName
		{
			get { return string.IsNullOrEmpty(schemaName) && ConnectionSupport != null ? ConnectionSupport.Database : schemaName; }
			set { schemaName = value; }
		}

		/// <summary>
		/// SqlAzureDb for an Azure SQL server, SqlServerDb otherwise.
		/// </summary>
		public virtual StorageTypes Type
		{
			get
			{
				IServerInformation serverInformation = ServerInformation;
				return serverInformation != null && serverInformation.IsPropertySupported("IsSqlAzure") && true.Equals(serverInformation.GetProperty("IsSqlAzure")) ? StorageTypes.SqlAzureDb : StorageTypes.SqlServerDb;
			}
		}

		public IServerInformation ServerInformation
		{
			get { return ConnectionSupport != null ? ConnectionSupport.ServerInformation : null; }
		}

		/// <summary>
		/// The database.
		/// </summary>
		public string Name
		{
			get { return SchemaName; }
		}

		/// <summary>
		/// Closes the connection.
		/// </summary>
		public void Close()
		{
			if (ConnectionSupport != null && ConnectionSupport.IsOpen)
			{
				ConnectionSupport.Close();
			}
		}

		/// <summary>
		/// True when connectionSupport goes to the same server and database as this side.
		/// </summary>
		public bool IsSameConnection(IDataConnectionSupport connectionSupport)
		{
			if (ConnectionSupport == null || connectionSupport == null)
			{
				return false;
			}
			return string.Equals(ConnectionSupport.ServerIdentity, connectionSupport.ServerIdentity, System.StringComparison.OrdinalIgnoreCase)
				&& string.Equals(SchemaName, connectionSupport.Database, System.StringComparison.OrdinalIgnoreCase);
		}
	}
}
