/*
 * Reads extended properties attached to Service Broker queues and, beyond what the base
 * extended-property reader does, links each queue reference to its schema. The query selects class
 * 1 rows with minor_id 0 that match a row in sys.service_queues, adds the queue's schema name, and
 * orders the rows by queue id and then property name.
 */
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Ks
{
	internal class QueueExtendedPropertyReader : ExtendedPropertyReader
	{
		public QueueExtendedPropertyReader()
			: base(DbObjectType.Queue, "SELECT\r\n  p.class,\r\n  p.name,\r\n  s.name as schema_name,\r\n  q.name as parent,\r\n  p.value as property_value,\r\n  case when SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'numeric' OR SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'decimal' then CAST(p.value AS nvarchar(42)) else null end as string_value,\r\n  q.object_id,\r\n  p.minor_id,\r\n  SQL_VARIANT_PROPERTY(p.value, 'BaseType') as basetype,\r\n  SQL_VARIANT_PROPERTY(p.value, 'Precision') as [precision],\r\n  SQL_VARIANT_PROPERTY(p.value, 'Scale') as scale,\r\n  SQL_VARIANT_PROPERTY(p.value, 'Collation') as collation,\r\n  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') as maxlength,\r\n  CASE WHEN SQL_VARIANT_PROPERTY(p.value, 'Collation') IS NULL THEN NULL ELSE DATABASEPROPERTYEX(DB_NAME(), 'Collation') END as dbcollation\r\nFROM\r\n  sys.extended_properties AS p WITH(NOLOCK)\r\nLEFT JOIN sys.service_queues AS q WITH(NOLOCK)\r\n  ON p.major_id = q.object_id\r\nINNER JOIN sys.schemas AS s WITH (NOLOCK)\r\n  ON s.schema_id = q.schema_id\r\nWHERE\r\n  p.class = 1 AND\r\n  p.minor_id = 0 AND\r\n  object_id IS NOT NULL\r\nORDER BY\r\n  q.object_id,\r\n  p.name")
		{
		}

		/// <summary>
		/// base.Read has to run first, because the schema reference is attached to model.Parent.
		/// That Parent must already be non-null at this point, or the next line throws.
		/// </summary>
		protected override void Read(IDataReader reader, SqlExtendedPropertyModel model)
		{
			base.Read(reader, model);
			((DbObjectModel)model).Parent.Parent = CreateReference(reader.GetString(reader.GetOrdinal("schema_name")), DbObjectType.Schema);
		}
	}
}
