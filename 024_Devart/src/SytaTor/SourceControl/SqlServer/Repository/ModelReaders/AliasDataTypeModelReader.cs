/*
 * Loads user-defined alias data types from a SQL Server database. GetQuery returns one row per
 * user-defined entry in sys.types, joined to the type it is based on, to its schema, and to any
 * bound rule and default. Read turns each row into an SqlAliasDataTypeModel, attaches references
 * to the rule and default when present, and passes the model with its schema name to NG3D. Rows
 * arrive sorted by schema, then name.
 */
using System;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;
using System.Data;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.Repository;
using cGhO;
namespace SytaTor.SourceControl.SqlServer.Repository.ModelReaders
{
    
    internal class AliasDataTypeModelReader : QG3G
    {
 public AliasDataTypeModelReader() : base("AliasDataType") 
 {
 }

 public override string GetQuery(string schema)
 {
 if (!this.wGV8()) throw new NotSupportedException();
// type_length halves max_length for nchar and nvarchar, which store two bytes per character, so an
// nvarchar(50) type with max_length 100 yields 50; the value -1, used for max types, is kept as
// is.
return @"SELECT
  t.name AS name,
  s.name AS type_schema_name,
  b.name AS type_name,
  defaults.name as default_name,
  SCHEMA_NAME(defaults.schema_id) as default_schema,
  r.name as rule_name,
  SCHEMA_NAME(r.schema_id) as rule_schema,
  t.precision as type_precision,
  t.scale as type_scale,
  CAST(CASE WHEN TYPE_NAME(t.system_type_id) IN ('nchar', 'nvarchar') AND t.max_length <> -1 THEN t.max_length/2 ELSE t.max_length END AS int) AS type_length,
  t.is_nullable,
  b.is_user_defined
FROM
  sys.types t
INNER JOIN
  sys.types b
  ON t.system_type_id = b.user_type_id
INNER JOIN
  sys.schemas s
  ON t.schema_id = s.schema_id
LEFT JOIN sys.objects AS r
    ON r.object_id = t.rule_object_id
LEFT JOIN sys.objects AS defaults
    ON t.default_object_id = defaults.object_id
WHERE
  t.is_user_defined = 1
ORDER BY
  type_schema_name,
  name";
 }

 public override void Read(IDataReader rd) 
 {
 var aliasType = new SqlAliasDataTypeModel(new ObjectModelName(this.Context.NameConverter), this.oGBa())
 {
 Name = rd.GetString(rd.GetOrdinal("name")),
 BaseType = this.kGBv(rd, null, rd.GetString(rd.GetOrdinal("type_name")), false),
 Nullable = (bool)rd.GetBoolean(rd.GetOrdinal("is_nullable"))
 };
 // The rule and default columns come from left joins, so a type with none bound gives DBNull,
 // which becomes null here and adds no reference below.
 var ruleName = rd.IsDBNull(rd.GetOrdinal("rule_name")) ? null : rd.GetString(rd.GetOrdinal("rule_name"));
 var ruleSchema = rd.IsDBNull(rd.GetOrdinal("rule_schema")) ? null : rd.GetString(rd.GetOrdinal("rule_schema"));
 var defaultName = rd.IsDBNull(rd.GetOrdinal("default_name")) ? null : rd.GetString(rd.GetOrdinal("default_name"));
 var defaultSchema = rd.IsDBNull(rd.GetOrdinal("default_schema")) ? null : rd.GetString(rd.GetOrdinal("default_schema"));

 if (!string.IsNullOrEmpty(ruleName))
 {
 aliasType.AddReference(this.hGBe(ruleSchema, ruleName, DbObjectType.Rule, (DbObjectReferenceType)510));
 }

 if (!string.IsNullOrEmpty(defaultName))
 {
 aliasType.AddReference(this.hGBe(defaultSchema, defaultName, DbObjectType.Default, (DbObjectReferenceType)3));
 }

 this.NG3D(aliasType, (string)rd.GetString(rd.GetOrdinal("type_schema_name")), null);
 }
 }
}
