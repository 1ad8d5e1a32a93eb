/*
 * Supplies the shared extended-property reader Pk with DbObjectType.Contract and a query for
 * properties attached to service contracts. The class adds nothing else, so any reading of the
 * rows is inherited from Pk.
 */
namespace vA
{
    using Devart.SytaTor;
    using Devart.SytaTor.Repository;
    internal class ContractExtendedPropertiesReader : Pk
    {
        /// <summary>
        /// The query keeps rows with p.class = 16 and minor_id = 0 and joins sys.service_contracts
        /// on major_id to get the contract name as parent and its id as object_id. Rows are ordered
        /// by contract id, then property name. string_value is filled only for numeric or decimal
        /// values, which are cast to nvarchar(42); dbcollation is filled only when the value has a
        /// collation of its own.
        /// </summary>
        public ContractExtendedPropertiesReader()
            : base(DbObjectType.Contract, "\r\nSELECT\r\n  p.class,\r\n  p.name,\r\n  sc.name as parent,\r\n  p.value as property_value,\r\n  case when SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'numeric' OR SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'decimal' then CAST(p.value AS nvarchar(42)) else null end as string_value,\r\n  sc.service_contract_id as object_id,\r\n  p.minor_id,\r\n  SQL_VARIANT_PROPERTY(p.value, 'BaseType') as basetype,\r\n  SQL_VARIANT_PROPERTY(p.value, 'Precision') as [precision],\r\n  SQL_VARIANT_PROPERTY(p.value, 'Scale') as scale,\r\n  SQL_VARIANT_PROPERTY(p.value, 'Collation') as collation,\r\n  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') as maxlength,\r\n  CASE WHEN SQL_VARIANT_PROPERTY(p.value, 'Collation') IS NULL THEN NULL ELSE DATABASEPROPERTYEX(DB_NAME(), 'Collation') END as dbcollation\r\nFROM\r\n  sys.extended_properties AS p WITH(NOLOCK)\r\nLEFT JOIN sys.service_contracts AS sc WITH(NOLOCK)\r\n  ON p.major_id = sc.service_contract_id\r\nWHERE\r\n  p.class = 16 AND\r\n  p.minor_id = 0\r\nORDER BY\r\n  sc.service_contract_id,\r\n  p.name")
        {
        }
    }
}
