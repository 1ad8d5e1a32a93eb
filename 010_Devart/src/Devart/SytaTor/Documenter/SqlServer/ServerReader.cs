using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// Reads the server's own properties (level, edition, engine edition, version) into the
	/// server model the read starts from.
	/// </summary>
	internal class ServerReader : ObjectsReaderBase
	{
		private readonly bool isSysAdmin;

		/// <param name="isSysAdmin">Whether the login is a member of sysadmin (the readers of
		/// server-wide settings need it).</param>
		public ServerReader(bool isSysAdmin)
			: base("Server")
		{
			this.isSysAdmin = isSysAdmin;
		}

		public override string Database
		{
			get { return null; }
		}

		public override string GetQuery(string contextDB)
		{
			return Queries.ServerProperties;
		}

		/// <summary>
		/// The query's columns are unnamed: ProductLevel, Edition, EngineEdition, IsClustered,
		/// Collation, InstanceDefaultDataPath, InstanceDefaultLogPath, ProductVersion.
		/// </summary>
		public override void Read(IDataReader reader)
		{
			var server = Context.GetRootModel(DbObjectType.Server) as SqlServerModel;
			if (server == null)
				return;
			server.ProductLevel = reader.IsDBNull(0) ? null : Convert.ToString(reader.GetValue(0));
			server.Edition = reader.IsDBNull(1) ? null : Convert.ToString(reader.GetValue(1));
			server.EngineEdition = reader.IsDBNull(2) ? 0 : Convert.ToInt32(reader.GetValue(2));
			if (reader.FieldCount > 7 && !reader.IsDBNull(7))
				server.ProductVersion = Convert.ToString(reader.GetValue(7));
			server.ServerVersion = Context.ServerInfo != null ? Context.ServerInfo.ServerVersionNumber : 0;
			if (string.IsNullOrEmpty(server.Name))
			{
				var location = server.Location as ServerLocation;
				server.Name = location != null ? location.ConnectionSupport.GetDefaultName() : null;
			}
			server.ServerName = server.Name;
		}
	}
}
