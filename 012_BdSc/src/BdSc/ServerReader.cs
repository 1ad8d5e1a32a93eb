/*
 * Fills the existing server root model with version, default database, server name and edition
 * details. It reads a single row of SERVERPROPERTY values by column position, so the order of the
 * select list must match the four assignments at the end of Read.
 */
namespace BdSc
{
    using System.Data;
    using Devart.SytaTor;
    using Devart.SytaTor.DbObjectModels.SqlServer;
    using Devart.SytaTor.Repository;

    internal class ServerReader : ServerReaderBase
    {
        public ServerReader()
            : base("Server")
        {
        }

        public override string GetQuery(string Source)
        {
            return @"SELECT
SERVERPROPERTY('ProductLevel'),
SERVERPROPERTY('Edition'),
SERVERPROPERTY('EngineEdition'),
SERVERPROPERTY('ProductVersion');";
        }

        public override void Read(IDataReader reader)
        {
            // The model is created by the reader provider, not here; the cast expects a SQL Server
            // model.
            SqlServerModel serverModel = (SqlServerModel)Context.GetRootModel(DbObjectType.Server);
            var info = Context.ServerInfo;
            serverModel.ServerVersion = info.ServerVersionNumber;

            IDataConnectionSupport cs = serverModel.Location.FindConnectionSupport();
            serverModel.DefaultDatabase = cs.Database;
            serverModel.ServerName = cs.DataConnection.Name;

            serverModel.ProductLevel = reader.GetString(0);
            serverModel.Edition = reader.GetString(1);
            // Read as Int32 while the other three columns are read as strings; a value of another
            // type here would make the getter throw.
            serverModel.EngineEdition = reader.GetInt32(2);
            serverModel.ProductVersion = reader.GetString(3);
        }
    }
}
