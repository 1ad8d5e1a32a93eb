/*
 * Reads extended properties on event notifications. On top of the shared property handling in
 * DatabaseObjectExtendedPropertiesReader, it links each notification to the service queue it
 * listens on. The query keeps only object-level properties (class 1, minor_id 0) and orders rows
 * by queue, notification and property name.
 */
using System.Collections.Generic;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;

namespace Ks
{
	internal class EventNotificationExtendedPropertiesReader : DatabaseObjectExtendedPropertiesReader
	{
		/// <summary>
		/// Numeric and decimal values also come back as nvarchar(42) text in string_value. The
		/// SQL_VARIANT_PROPERTY columns describe the stored value's base type, precision, scale,
		/// collation and length.
		/// </summary>
		public EventNotificationExtendedPropertiesReader() : base(DbObjectType.EventNotification, "SELECT\r\n  en.parent_id,\r\n  p.class,\r\n  en.name as parent,\r\n  SCHEMA_NAME(q.schema_id) as schema_name,\r\n  q.name as queue_name,\r\n  p.name,\r\n  p.value as property_value,\r\n  case when SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'numeric' OR SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'decimal' then CAST(p.value AS nvarchar(42)) else null end as string_value,\r\n  en.object_id,\r\n  p.minor_id,\r\n  SQL_VARIANT_PROPERTY(p.value, 'BaseType') as basetype,\r\n  SQL_VARIANT_PROPERTY(p.value, 'Precision') as [precision],\r\n  SQL_VARIANT_PROPERTY(p.value, 'Scale') as scale,\r\n  SQL_VARIANT_PROPERTY(p.value, 'Collation') as collation,\r\n  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') as maxlength,\r\n  CASE WHEN SQL_VARIANT_PROPERTY(p.value, 'Collation') IS NULL THEN NULL ELSE DATABASEPROPERTYEX(DB_NAME(), 'Collation') END as dbcollation\r\nFROM\r\n  sys.extended_properties AS p WITH(NOLOCK)\r\nLEFT JOIN\r\n  sys.event_notifications AS en WITH(NOLOCK)\r\n  ON p.major_id = en.object_id\r\nLEFT JOIN\r\n  sys.service_queues AS q WITH(NOLOCK)\r\n  ON en.parent_id = q.object_id\r\nWHERE\r\n  p.class = 1 AND\r\n  p.minor_id = 0 AND\r\n  en.object_id > 0\r\nORDER BY\r\n  en.parent_id,\r\n  en.name,\r\n  p.name")
		{
		}

		protected override void Read(IDataReader d, SqlExtendedPropertyModel f)
		{
			base.Read(d, f);
			// When the LEFT JOIN finds no queue, this is null and no queue link is made.
			string str = d.IsDBNull(d.GetOrdinal("queue_name")) ? null : d.GetString(d.GetOrdinal("queue_name"));
			if (!string.IsNullOrEmpty(str))
			{
				// f.Parent must already be non-null here, because the queue reference is set as
				// its own parent.
				string str1 = d.GetString(d.GetOrdinal("schema_name"));
				((DbObjectModel)f).Parent.Parent = this.CreateSchemaObjectReference(str1, str, DbObjectType.Queue, null);
			}
		}
	}
}
