using Devart.Shell;

namespace Devart.SytaTor
{
	/// <summary>
	/// Helpers that find the connections of the connection list.
	/// </summary>
	public static class DataConnectionUtils
	{
		/// <summary>
		/// The connection new SQL Server work goes to (the default connection of the connection
		/// list); null when the list is empty or not there.
		/// </summary>
		public static IDataConnection GetCurrentConnection()
		{
			IDataConnectionService service = ServiceManager.GetService<IDataConnectionService>();
			return service != null ? service.GetDefaultConnection(Constants.SqlProviderId) : null;
		}

		/// <summary>
		/// The name of the database selected in the Database Explorer; null when none is selected.
		/// </summary>
		public static string GetCurrentDatabase()
		{
			DatabaseExplorer explorer = ServiceManager.GetService<IExplorerService>() as DatabaseExplorer;
			return explorer != null && explorer.CurrentDatabase != null ? explorer.CurrentDatabase.Name : null;
		}

		/// <summary>
		/// Makes the connection a document works on from a saved connection model; the connection
		/// is not added to the connection list.
		/// </summary>
		public static IDataConnection CreateDocumentConnection(IDataConnectionModel model, string documentName, ConnectionCreationOptions options)
		{
			DataConnection connection = new DataConnection(model);
			if ((options & ConnectionCreationOptions.AutoConnect) != 0)
			{
				connection.ConnectionSupport.Open();
			}
			return connection;
		}
	}
}
