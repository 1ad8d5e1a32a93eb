namespace Devart.SytaTor.Repository
{
	/// <summary>
	/// A repository's source that is a server: the connection and the database it reads first.
	/// Registered under the name "Server".
	/// </summary>
	public class ServerObjectSourceConnection : IDbObjectSourceConnection
	{
		public ServerObjectSourceConnection(IDataConnectionSupport connectionSupport, string database)
		{
			ConnectionSupport = connectionSupport;
			Database = database;
		}

		public IDataConnectionSupport ConnectionSupport { get; private set; }

		public string Database { get; private set; }

		public IDbObjectModel InitialServer { get; set; }
	}
}
