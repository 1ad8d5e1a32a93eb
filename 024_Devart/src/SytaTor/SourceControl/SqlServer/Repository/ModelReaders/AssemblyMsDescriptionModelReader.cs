/*
 * Gives the shared extended-property reader the query for assemblies: rows of
 * sys.extended_properties with class 5 and minor_id 0, each with its value, the owning assembly's
 * name and the sql_variant type details of the value, ordered by property name.
 */
using cGhO;
namespace SytaTor.SourceControl.SqlServer.Repository.ModelReaders
{
    using Devart.SytaTor;

    internal class AssemblyMsDescriptionModelReader : UG9S
    {
 /// <summary>
 /// string_value holds a text form only for numeric and decimal values, and is null for every other
 /// type; dbcollation is filled only when the value itself carries a collation.
 /// </summary>
 public AssemblyMsDescriptionModelReader() : base(DbObjectType.Assembly, @"SELECT
  p.class,
  p.name,
  p.value as property_value,
  case when SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'numeric' OR SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'decimal' then CAST(p.value AS nvarchar(42)) else null end as string_value,
  o.name as parent,
  p.minor_id,
  SQL_VARIANT_PROPERTY(p.value, 'BaseType') as basetype,
  SQL_VARIANT_PROPERTY(p.value, 'Precision') as [precision],
  SQL_VARIANT_PROPERTY(p.value, 'Scale') as scale,
  SQL_VARIANT_PROPERTY(p.value, 'Collation') as collation,
  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') as maxlength,
  CASE WHEN SQL_VARIANT_PROPERTY(p.value, 'Collation') IS NULL THEN NULL ELSE DATABASEPROPERTYEX(DB_NAME(), 'Collation') END as dbcollation
FROM
  sys.extended_properties AS p
LEFT JOIN
  sys.assemblies AS o
  ON p.major_id = o.assembly_id
WHERE
  p.class = 5 AND
  p.minor_id = 0
ORDER BY
  p.name")
 {
 }
 }
}
