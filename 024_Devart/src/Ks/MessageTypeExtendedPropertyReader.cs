/*
 * Supplies the base extended-property reader with the message type object type and a query that
 * joins sys.extended_properties rows of class 15 to sys.service_message_types by major_id.
 */
using Devart.SytaTor;

namespace Ks
{
	internal class MessageTypeExtendedPropertyReader : ExtendedPropertyReader
	{
		/// <summary>
		/// Only rows with minor_id 0 are kept, ordered by the object_id alias and then property
		/// name. Numeric and decimal values also appear as nvarchar(42) text in string_value, and
		/// dbcollation is set only when the value has a collation.
		/// </summary>
		public MessageTypeExtendedPropertyReader()
			: base(DbObjectType.MessageType, "SELECT\r\n  p.class,\r\n  p.name,\r\n  mt.name as parent,\r\n  p.value as property_value,\r\n  case when SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'numeric' OR SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'decimal' then CAST(p.value AS nvarchar(42)) else null end as string_value,\r\n  mt.message_type_id as object_id,\r\n  p.minor_id,\r\n  SQL_VARIANT_PROPERTY(p.value, 'BaseType') as basetype,\r\n  SQL_VARIANT_PROPERTY(p.value, 'Precision') as [precision],\r\n  SQL_VARIANT_PROPERTY(p.value, 'Scale') as scale,\r\n  SQL_VARIANT_PROPERTY(p.value, 'Collation') as collation,\r\n  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') as maxlength,\r\n  CASE WHEN SQL_VARIANT_PROPERTY(p.value, 'Collation') IS NULL THEN NULL ELSE DATABASEPROPERTYEX(DB_NAME(), 'Collation') END as dbcollation\r\nFROM\r\n  sys.extended_properties AS p WITH(NOLOCK)\r\nLEFT JOIN\r\n  sys.service_message_types AS mt WITH(NOLOCK)\r\n  ON p.major_id = mt.message_type_id\r\nWHERE\r\n  p.class = 15 AND\r\n  p.minor_id = 0\r\nORDER BY\r\n  object_id,\r\n  p.name")
		{
		}
	}
}
