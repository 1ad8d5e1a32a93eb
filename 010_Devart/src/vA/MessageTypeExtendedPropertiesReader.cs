/*
 * Supplies the shared extended-property reader Pk with DbObjectType.MessageType and a query for
 * properties on message types. No members are overridden, so rows are read entirely by the
 * inherited code.
 */
namespace vA
{
    using Devart.SytaTor;
    using Devart.SytaTor.Repository;
    internal class MessageTypeExtendedPropertiesReader : Pk
    {
        /// <summary>
        /// The query filters on p.class = 15 and minor_id = 0 and joins sys.service_message_types
        /// on major_id. message_type_id is aliased to object_id so the result has the same column
        /// names as the other property queries. Ordering is by that object_id, then property name.
        /// </summary>
        public MessageTypeExtendedPropertiesReader()
            : base(DbObjectType.MessageType, "SELECT\r\n  p.class,\r\n  p.name,\r\n  mt.name as parent,\r\n  p.value as property_value,\r\n  case when SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'numeric' OR SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'decimal' then CAST(p.value AS nvarchar(42)) else null end as string_value,\r\n  mt.message_type_id as object_id,\r\n  p.minor_id,\r\n  SQL_VARIANT_PROPERTY(p.value, 'BaseType') as basetype,\r\n  SQL_VARIANT_PROPERTY(p.value, 'Precision') as [precision],\r\n  SQL_VARIANT_PROPERTY(p.value, 'Scale') as scale,\r\n  SQL_VARIANT_PROPERTY(p.value, 'Collation') as collation,\r\n  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') as maxlength,\r\n  CASE WHEN SQL_VARIANT_PROPERTY(p.value, 'Collation') IS NULL THEN NULL ELSE DATABASEPROPERTYEX(DB_NAME(), 'Collation') END as dbcollation\r\nFROM\r\n  sys.extended_properties AS p WITH(NOLOCK)\r\nLEFT JOIN\r\n  sys.service_message_types AS mt WITH(NOLOCK)\r\n  ON p.major_id = mt.message_type_id\r\nWHERE\r\n  p.class = 15 AND\r\n  p.minor_id = 0\r\nORDER BY\r\n  object_id,\r\n  p.name")
        {
        }
    }
}
