/*
 * Gives the shared extended-property reader the query for certificates: properties with class 25
 * and minor_id 0 in sys.extended_properties, each with its value, the owning certificate's name
 * and the sql_variant type details, ordered by property name. Unlike the assembly query it returns
 * no string_value column.
 */
using cGhO;
namespace SytaTor.SourceControl.SqlServer.Repository.ModelReaders
{
    using Devart.SytaTor;

    internal class CertificateMsDescriptionModelReader : UG9S
    {
 public CertificateMsDescriptionModelReader() : base(DbObjectType.Certificate, @"
SELECT
  p.class,
  p.name,
  p.value as property_value,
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
  sys.certificates AS o
  ON p.major_id = o.certificate_id
WHERE
  p.class = 25 AND
  p.minor_id = 0
ORDER BY
  p.name")
 {
 }
 }
}
