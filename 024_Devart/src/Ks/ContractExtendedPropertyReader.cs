/*
 * Supplies the base extended-property reader with the service contract object type and a query
 * that joins sys.extended_properties rows of class 16 to sys.service_contracts by major_id.
 */
using Devart.SytaTor;

namespace Ks
{
	internal class ContractExtendedPropertyReader : ExtendedPropertyReader
	{
		/// <summary>
		/// Only rows with minor_id 0 are kept, ordered by contract id and then property name.
		/// Numeric and decimal values are also cast to nvarchar(42) as string_value, and
		/// dbcollation is filled only when the value has a collation.
		/// </summary>
		public ContractExtendedPropertyReader()
			: base(DbObjectType.Contract, "\r\nSELECT\r\n  p.class,\r\n  p.name,\r\n  sc.name as parent,\r\n  p.value as property_value,\r\n  case when SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'numeric' OR SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'decimal' then CAST(p.value AS nvarchar(42)) else null end as string_value,\r\n  sc.service_contract_id as object_id,\r\n  p.minor_id,\r\n  SQL_VARIANT_PROPERTY(p.value, 'BaseType') as basetype,\r\n  SQL_VARIANT_PROPERTY(p.value, 'Precision') as [precision],\r\n  SQL_VARIANT_PROPERTY(p.value, 'Scale') as scale,\r\n  SQL_VARIANT_PROPERTY(p.value, 'Collation') as collation,\r\n  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') as maxlength,\r\n  CASE WHEN SQL_VARIANT_PROPERTY(p.value, 'Collation') IS NULL THEN NULL ELSE DATABASEPROPERTYEX(DB_NAME(), 'Collation') END as dbcollation\r\nFROM\r\n  sys.extended_properties AS p WITH(NOLOCK)\r\nLEFT JOIN sys.service_contracts AS sc WITH(NOLOCK)\r\n  ON p.major_id = sc.service_contract_id\r\nWHERE\r\n  p.class = 16 AND\r\n  p.minor_id = 0\r\nORDER BY\r\n  sc.service_contract_id,\r\n  p.name")
		{
		}
	}
}
