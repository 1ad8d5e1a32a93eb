/*
 * Loads extended properties placed on event notifications. It also links each one, through its
 * event notification, to the service queue the notification is defined on. The shared
 * extended-property handling comes from the base Read. This subclass only adds the queue as the
 * grandparent of the property's reference chain. Rows come ordered by queue id, notification name
 * and property name.
 */
using System.Collections.Generic;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;

namespace Devart.SytaTor.SourceControl.SqlServer.Loaders
{
	internal class EventNotificationExtendedPropertyLoader : ExtendedPropertyLoader
	{
		/// <summary>
		/// Only whole-object properties (class 1, minor_id 0) are kept. The WHERE test on
		/// en.object_id drops properties that matched no event notification through the LEFT JOIN.
		/// Numeric and decimal values are also returned as nvarchar(42) in string_value, next to
		/// their sql_variant type details.
		/// </summary>
		public EventNotificationExtendedPropertyLoader()
			: base(DbObjectType.EventNotification, "SELECT\r\n  en.parent_id,\r\n  p.class,\r\n  en.name as parent,\r\n  SCHEMA_NAME(q.schema_id) as schema_name,\r\n  q.name as queue_name,\r\n  p.name,\r\n  p.value as property_value,\r\n  case when SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'numeric' OR SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'decimal' then CAST(p.value AS nvarchar(42)) else null end as string_value,\r\n  en.object_id,\r\n  p.minor_id,\r\n  SQL_VARIANT_PROPERTY(p.value, 'BaseType') as basetype,\r\n  SQL_VARIANT_PROPERTY(p.value, 'Precision') as [precision],\r\n  SQL_VARIANT_PROPERTY(p.value, 'Scale') as scale,\r\n  SQL_VARIANT_PROPERTY(p.value, 'Collation') as collation,\r\n  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') as maxlength,\r\n  CASE WHEN SQL_VARIANT_PROPERTY(p.value, 'Collation') IS NULL THEN NULL ELSE DATABASEPROPERTYEX(DB_NAME(), 'Collation') END as dbcollation\r\nFROM\r\n  sys.extended_properties AS p\r\nLEFT JOIN\r\n  sys.event_notifications AS en\r\n  ON p.major_id = en.object_id\r\nLEFT JOIN\r\n  sys.service_queues AS q\r\n  ON en.parent_id = q.object_id\r\nWHERE\r\n  p.class = 1 AND\r\n  p.minor_id = 0 AND\r\n  en.object_id > 0\r\nORDER BY\r\n  en.parent_id,\r\n  en.name,\r\n  p.name")
		{
		}

		protected override void Read(IDataReader dr, SqlExtendedPropertyModel m)
		{
			base.Read(dr, m);
			// queue_name is null when the notification has no matching queue, and then the chain
			// stops at the notification.
			string queueName = dr.IsDBNull(dr.GetOrdinal("queue_name")) ? null : dr.GetString(dr.GetOrdinal("queue_name"));
			if (!string.IsNullOrEmpty(queueName))
			{
				string schemaName = dr.GetString(dr.GetOrdinal("schema_name"));
				// Relies on base.Read having already set m.Parent, which is dereferenced here.
				m.Parent.Parent = CreateSchemaReference(schemaName, queueName, DbObjectType.Queue, DbObjectReferenceType.None);
			}
		}
	}
}
