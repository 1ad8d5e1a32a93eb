/*
 * Reads Service Broker services with their owner and queue. Read adds the queue reference; the
 * inherited Read then sets the name, attaches the model to the database and, on 2005 or later,
 * sets the owner.
 */
using System.Collections.Generic;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Ks
{
	internal class ServiceReader : OwnedDatabaseObjectReader
	{
		public ServiceReader() : base("Service")
		{
		}

		public override string GetQuery(string schemaName)
		{
			// Only services with service_id above 65535 are read. The LEFT JOINs keep a service
			// even when its owner or queue lookup finds nothing.
			return "SELECT\r\n  s.service_id,\r\n  s.name,\r\n  p.name AS owner,\r\n  q.name AS queue_name,\r\n  sc.name AS queue_schema\r\nFROM\r\n  sys.services AS s WITH(NOLOCK)\r\nLEFT JOIN sys.database_principals AS p WITH(NOLOCK)\r\n  ON p.principal_id = s.principal_id\r\nLEFT JOIN sys.service_queues AS q WITH(NOLOCK)\r\n  ON q.object_id = s.service_queue_id\r\nLEFT JOIN sys.schemas as sc WITH(NOLOCK)\r\n  ON q.schema_id = sc.schema_id\r\nWHERE\r\n  s.service_id > 65535";
		}

		public override void Read(IDataReader d)
		{
			SqlServiceModel sqlServiceModel = new SqlServiceModel(new ObjectModelName(base.Context.NameConverter, (IServerInformation)null), this.CreateModelPath());
			// Both queue columns must be non-null; a half-resolved queue adds no reference.
			if (!d.IsDBNull(d.GetOrdinal("queue_schema")) && !d.IsDBNull(d.GetOrdinal("queue_name")))
			{
				sqlServiceModel.AddReference(this.CreateSchemaObjectReference(d.GetString(d.GetOrdinal("queue_schema")), d.GetString(d.GetOrdinal("queue_name")), DbObjectType.Queue, "Queue"));
			}
			this.Read(sqlServiceModel, d);
		}
	}
}
