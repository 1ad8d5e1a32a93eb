namespace Devart.SytaTor.DbObjectModels.SqlServer
{
	/// <summary>
	/// The model of a SQL Server instance, the root of the objects read from it.
	/// </summary>
	public class SqlServerModel : DbObjectModel
	{
		public SqlServerModel(ILocation location)
			: base(null, DbObjectType.Server, location)
		{
		}

		/// <summary>
		/// The version as a number (see IServerInformation.ServerVersionNumber).
		/// </summary>
		public int ServerVersion { get; set; }

		/// <summary>
		/// The database of the connection the server was read through.
		/// </summary>
		public string DefaultDatabase { get; set; }

		/// <summary>
		/// The name of the connection the server was read through.
		/// </summary>
		public string ServerName { get; set; }

		/// <summary>
		/// SERVERPROPERTY('ProductLevel'), e.g. RTM.
		/// </summary>
		public string ProductLevel { get; set; }

		/// <summary>
		/// SERVERPROPERTY('Edition').
		/// </summary>
		public string Edition { get; set; }

		/// <summary>
		/// SERVERPROPERTY('EngineEdition').
		/// </summary>
		public int EngineEdition { get; set; }

		/// <summary>
		/// SERVERPROPERTY('ProductVersion'), e.g. 15.0.2000.5.
		/// </summary>
		public string ProductVersion { get; set; }
	}
}
