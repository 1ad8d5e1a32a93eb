/*
 * Reads extended properties of event notifications through the shared base reader Pk, then links
 * each property to the notification's queue when there is one. The constructor gives the base its
 * object type and query. The Read override always runs the base step first and only then adds the
 * queue link, so it depends on whatever base.Read leaves on the property.
 */
namespace vA
{
    using Devart.SytaTor;
    using Devart.SytaTor.DbObjectModels.SqlServer;
    using Devart.SytaTor.Repository;
    using System.Data;
    internal class EventNotificationExtendedPropertiesReader : Pk
    {
        /// <summary>
        /// Rows are limited to p.class = 1, minor_id = 0 and en.object_id &gt; 0. Because of that
        /// last test, a property whose major_id matches no event notification is dropped even
        /// though the join is a LEFT JOIN. The queue's schema and name come from a second join on
        /// en.parent_id.
        /// </summary>
        public EventNotificationExtendedPropertiesReader()
            : base(DbObjectType.EventNotification, "SELECT\r\n  en.parent_id,\r\n  p.class,\r\n  en.name as parent,\r\n  SCHEMA_NAME(q.schema_id) as schema_name,\r\n  q.name as queue_name,\r\n  p.name,\r\n  p.value as property_value,\r\n  case when SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'numeric' OR SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'decimal' then CAST(p.value AS nvarchar(42)) else null end as string_value,\r\n  en.object_id,\r\n  p.minor_id,\r\n  SQL_VARIANT_PROPERTY(p.value, 'BaseType') as basetype,\r\n  SQL_VARIANT_PROPERTY(p.value, 'Precision') as [precision],\r\n  SQL_VARIANT_PROPERTY(p.value, 'Scale') as scale,\r\n  SQL_VARIANT_PROPERTY(p.value, 'Collation') as collation,\r\n  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') as maxlength,\r\n  CASE WHEN SQL_VARIANT_PROPERTY(p.value, 'Collation') IS NULL THEN NULL ELSE DATABASEPROPERTYEX(DB_NAME(), 'Collation') END as dbcollation\r\nFROM\r\n  sys.extended_properties AS p WITH(NOLOCK)\r\nLEFT JOIN\r\n  sys.event_notifications AS en WITH(NOLOCK)\r\n  ON p.major_id = en.object_id\r\nLEFT JOIN\r\n  sys.service_queues AS q WITH(NOLOCK)\r\n  ON en.parent_id = q.object_id\r\nWHERE\r\n  p.class = 1 AND\r\n  p.minor_id = 0 AND\r\n  en.object_id > 0\r\nORDER BY\r\n  en.parent_id,\r\n  en.name,\r\n  p.name")
        {
        }
        protected override void Read(IDataReader reader, SqlExtendedPropertyModel property)
        {
            base.Read(reader, property);
            string queueName = reader.IsDBNull(reader.GetOrdinal("queue_name")) ? null : reader.GetString(reader.GetOrdinal("queue_name"));
            // queue_name is null when parent_id matches no row in sys.service_queues. In that
            // case, or when the name is empty, the parent chain is left as base.Read set it.
            if (!string.IsNullOrEmpty(queueName))
            {
                // schema_name is read without a null check. It comes from the same matched queue
                // row as queue_name, so it has a value whenever queue_name does.
                string schemaName = reader.GetString(reader.GetOrdinal("schema_name"));
                property.Parent.Parent = this.IP(schemaName, queueName, DbObjectType.Queue, null);
            }
        }
    }
}
