namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// A comparison side read from a live database through its connection.
	/// </summary>
	public class DatabaseMetadataProvider : IMetadataProvider
	{
		public DatabaseMetadataProvider(IDataConnectionSupport connectionSupport)
		{
			ConnectionSupport = connectionSupport;
		}

		public IDataConnectionSupport ConnectionSupport { get; private set; }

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
	}
}
