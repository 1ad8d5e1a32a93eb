/*
 * Reads services into models. A queue reference is added when the queue is known. The shared base
 * Read then supplies the name, the database attachment and, on 2005 and later, the owner.
 */
using System.Collections.Generic;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;

namespace Devart.SytaTor.SourceControl.SqlServer.Loaders
{
	internal class ServiceLoader : AuthorizableObjectLoader
	{
		public ServiceLoader()
			: base("Service")
		{
		}

		public override string GetQuery(string queryName)
		{
			// The LEFT JOINs keep services whose principal, queue or schema is missing, so owner,
			// queue_name and queue_schema can be null.
			return "SELECT\r\n  s.service_id,\r\n  s.name,\r\n  p.name AS owner,\r\n  q.name AS queue_name,\r\n  sc.name AS queue_schema\r\nFROM\r\n  sys.services AS s\r\nLEFT JOIN sys.database_principals AS p\r\n  ON p.principal_id = s.principal_id\r\nLEFT JOIN sys.service_queues AS q\r\n  ON q.object_id = s.service_queue_id\r\nLEFT JOIN sys.schemas as sc\r\n  ON q.schema_id = sc.schema_id\r\nWHERE\r\n  s.service_id > 65535\r\nORDER BY\r\n  s.service_id";
		}

		public override void Read(IDataReader dr)
		{
			SqlServiceModel sqlServiceModel = new SqlServiceModel(new ObjectModelName(Context.NameConverter, null), CreateInformation());
			// Both parts are needed for a schema-qualified reference, so a null in either one
			// means no queue reference.
			if (!dr.IsDBNull(dr.GetOrdinal("queue_schema")) && !dr.IsDBNull(dr.GetOrdinal("queue_name")))
			{
				sqlServiceModel.AddReference(CreateSchemaReference(dr.GetString(dr.GetOrdinal("queue_schema")), dr.GetString(dr.GetOrdinal("queue_name")), DbObjectType.Queue, DbObjectReferenceType.Dependency));
			}
			// The reference is added before this call because the base Read registers the model.
			Read(sqlServiceModel, dr);
		}
	}
}
