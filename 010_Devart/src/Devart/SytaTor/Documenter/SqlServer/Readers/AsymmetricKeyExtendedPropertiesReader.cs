/*
 * Supplies the query that fetches extended properties for asymmetric keys, and passes it with the
 * AsymmetricKey type to the base reader. Rows are limited to one property class with minor_id 0,
 * are ordered by property name, and are left-joined to sys.asymmetric_keys to get the parent name.
 */
using Devart.SytaTor;

namespace Devart.SytaTor.Documenter.SqlServer.Readers
{
  internal class AsymmetricKeyExtendedPropertiesReader : ClassExtendedPropertiesReader
  {
    /// <summary>
    /// string_value is an nvarchar(42) rendering that is filled only for numeric and decimal
    /// values, and dbcollation is filled only when the value itself has a collation.
    /// </summary>
    public AsymmetricKeyExtendedPropertiesReader()
      : base(DbObjectType.AsymmetricKey, 
      "SELECT\r\n  p.class,\r\n  p.name,\r\n  p.value as property_value,\r\n  case when SQL_VARIANT_PROPERTY(p.value, " +
      "'BaseType') = 'numeric' OR SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'decimal' then " +
      "CAST(p.value AS nvarchar(42)) else null end as string_value,\r\n  o.name as parent,\r\n  p.minor_id,\r" +
      "\n  SQL_VARIANT_PROPERTY(p.value, 'BaseType') as basetype,\r\n  SQL_VARIANT_PROPERTY(p.value, 'Precisi" +
      "on') as [precision],\r\n  SQL_VARIANT_PROPERTY(p.value, 'Scale') as sc" +
      "ale,\r\n  SQL_VARIANT_PROPERTY(p.value, 'Collation') as collation,\r\n  SQL_VA" +
      "RIANT_PROPERTY(p.value, 'MaxLength') as maxlength,\r\n  CASE WHEN SQL_VARIANT_PROPER" +
      "TY(p.value, 'Collation') IS NULL THEN NULL ELSE DATABASEPROPERTYEX(DB_NAME(), 'Collation') END as dbcollation\r\nFROM\r\n  sys.extended_properties AS p\r\nLEFT JOIN\r\n  sys.asymmetric_keys AS o\r\n  ON p.major_id = o.asymmetric_key_id\r\nWHERE\r\n  p.class = 26 AND\r" +
      "\n  p.minor_id = 0\r\nORDER BY\r\n  p.name")
    {
    }
  }
}
