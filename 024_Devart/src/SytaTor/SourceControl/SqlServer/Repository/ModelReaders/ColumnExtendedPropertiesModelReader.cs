/*
 * Reads extended properties set on columns of tables and views: rows of sys.extended_properties
 * with class 1 and minor_id above 0, joined to the object and to the column whose id equals
 * minor_id. Read builds each property with kGV0, sets its parent through fGBF from the schema,
 * object and column names and the object type, and passes it to vGBp.
 */
using Devart.SytaTor;
using System.Data;
using Devart.SytaTor.Repository;
using cGhO;
namespace SytaTor.SourceControl.SqlServer.Repository.ModelReaders
{
    using Devart.SytaTor.DbObjectModels.SqlServer;

    internal class ColumnExtendedPropertiesModelReader : pGBt
    {
 public ColumnExtendedPropertiesModelReader() : base("ColumnExtendedProperties") 
 {
 }

 public override string GetQuery(string schema)
 {
 var supportedObjects = pGBt.LGVC(DbObjectType.Table | DbObjectType.View);
// RTRIM is needed because sys.objects.type is a two-character field, so a one-letter code such as
// U carries a trailing space.
return string.Format(@"SELECT
  SCHEMA_NAME(o.schema_id) AS schema_name,
  p.class,
  o.name AS object_name,
  c.name AS column_name,
  o.type,
  p.name,
  p.value AS property_value,
  SQL_VARIANT_PROPERTY(p.value, 'BaseType') AS basetype,
  SQL_VARIANT_PROPERTY(p.value, 'Precision') AS precision,
  SQL_VARIANT_PROPERTY(p.value, 'Scale') AS scale,
  SQL_VARIANT_PROPERTY(p.value, 'Collation') AS collation,
  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') AS maxlength
FROM sys.extended_properties AS p
JOIN sys.objects AS o ON p.major_id = o.object_id
JOIN sys.columns AS c ON o.object_id = c.object_id AND p.minor_id = c.column_id
WHERE
  p.class = 1 AND
  p.minor_id > 0 AND
  RTRIM(o.type) IN ({0}) 
ORDER BY
  schema_name,
  object_name,
  p.minor_id,
  p.name", supportedObjects);
 }

 public override void Read(IDataReader r) 
 {
 var prop = this.kGV0(r);
 var schemaName = r.GetString(r.GetOrdinal("schema_name"));
 var objectName = r.GetString(r.GetOrdinal("object_name"));
 var colName = r.GetString(r.GetOrdinal("column_name"));
 var type = pGBt.QGVl(r.GetString(r.GetOrdinal("type")), true);
 prop.Parent = this.fGBF(schemaName, objectName, colName, type, DbObjectType.Column);
 this.vGBp(prop, null);
 }
 }
}
