/*
 * Creates a SqlServiceModel for each service with an id above 65535, along with its owner and
 * queue. Read builds the model, adds a reference to the service's queue, and then passes the model
 * and row to the inherited Read overload.
 */
namespace vA
{
    using Devart.SytaTor;
    using Devart.SytaTor.DbObjectModels;
    using Devart.SytaTor.DbObjectModels.SqlServer;
    using Devart.SytaTor.Repository;
    using System.Data;
    internal class ServicesReader : LAk
    {
        public ServicesReader()
            : base("Services")
        {
        }
        public override string GetQuery(string name)
        {
            // Owner, queue and queue schema all come from LEFT JOINs. The query has no ORDER BY,
            // so rows arrive in whatever order the server returns them.
            return "SELECT\r\n  s.service_id,\r\n  s.name,\r\n  p.name AS owner,\r\n  q.name AS queue_name,\r\n  sc.name AS queue_schema\r\nFROM\r\n  sys.services AS s WITH(NOLOCK)\r\nLEFT JOIN sys.database_principals AS p WITH(NOLOCK)\r\n  ON p.principal_id = s.principal_id\r\nLEFT JOIN sys.service_queues AS q WITH(NOLOCK)\r\n  ON q.object_id = s.service_queue_id\r\nLEFT JOIN sys.schemas as sc WITH(NOLOCK)\r\n  ON q.schema_id = sc.schema_id\r\nWHERE\r\n  s.service_id > 65535";
        }
        public override void Read(IDataReader reader)
        {
            SqlServiceModel sqlServiceModel = new SqlServiceModel(new ObjectModelName(this.Context.NameConverter, null), this.V9());
            // The queue reference is resolved through IP from the queue's schema and name and
            // labelled "Queue". It is added before the inherited Read runs.
            sqlServiceModel.AddReference(this.IP(reader.GetString(reader.GetOrdinal("queue_schema")), reader.GetString(reader.GetOrdinal("queue_name")), DbObjectType.Queue, "Queue"));
            this.Read(sqlServiceModel, reader);
        }
    }
}
