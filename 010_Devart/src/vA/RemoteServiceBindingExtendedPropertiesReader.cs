/*
 * Supplies the shared extended-property reader Pk with DbObjectType.RemoteServiceBinding and a
 * query for properties on remote service bindings. No members are overridden, so all row handling
 * is inherited.
 */
namespace vA
{
    using Devart.SytaTor;
    using Devart.SytaTor.Repository;
    internal class RemoteServiceBindingExtendedPropertiesReader : Pk
    {
        /// <summary>
        /// The query filters on p.class = 18 and minor_id = 0 and joins sys.remote_service_bindings
        /// on major_id. remote_service_binding_id is aliased to object_id, and the binding name to
        /// parent, matching the column names of the other property queries. Results are ordered by
        /// object_id, then property name.
        /// </summary>
        public RemoteServiceBindingExtendedPropertiesReader()
            : base(DbObjectType.RemoteServiceBinding, "SELECT\r\n  p.class,\r\n  p.name,\r\n  rsb.name as parent,\r\n  p.value as property_value,\r\n  case when SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'numeric' OR SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'decimal' then CAST(p.value AS nvarchar(42)) else null end as string_value,\r\n  rsb.remote_service_binding_id as object_id,\r\n  p.minor_id,\r\n  SQL_VARIANT_PROPERTY(p.value, 'BaseType') as basetype,\r\n  SQL_VARIANT_PROPERTY(p.value, 'Precision') as [precision],\r\n  SQL_VARIANT_PROPERTY(p.value, 'Scale') as scale,\r\n  SQL_VARIANT_PROPERTY(p.value, 'Collation') as collation,\r\n  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') as maxlength,\r\n  CASE WHEN SQL_VARIANT_PROPERTY(p.value, 'Collation') IS NULL THEN NULL ELSE DATABASEPROPERTYEX(DB_NAME(), 'Collation') END as dbcollation\r\nFROM\r\n  sys.extended_properties AS p WITH(NOLOCK)\r\nLEFT JOIN\r\n  sys.remote_service_bindings AS rsb WITH(NOLOCK)\r\n  ON p.major_id = rsb.remote_service_binding_id\r\nWHERE\r\n  p.class = 18 AND\r\n  p.minor_id = 0\r\nORDER BY\r\n  object_id,\r\n  p.name")
        {
        }
    }
}
