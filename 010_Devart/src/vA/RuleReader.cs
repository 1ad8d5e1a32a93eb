/*
 * Reads rules with their schema, name and definition text. When M5() is true it uses sys.objects
 * and sys.sql_modules, and otherwise sysobjects and syscomments. It then attaches each rule to its
 * schema through AttachToSchema.
 */
using System.Data;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace vA
{
  internal class RuleReader : SchemaObjectReader
  {
    public RuleReader()
      : base("Rules")
    {
    }

    public override string GetQuery(string schemaFilter)
    {
      // The dbo query finds rules with OBJECTPROPERTY IsRule, and the catalog query finds them by
      // object type 'R'.
      if (!this.M5())
        return
            @"SELECT
  schemas.name AS schema_name,
  o.name AS rule_name,
  dfn.text AS bound_object_expression
FROM sysobjects AS o WITH (NOLOCK)
INNER JOIN dbo.sysusers AS schemas WITH(NOLOCK) ON schemas.uid = o.uid
LEFT JOIN dbo.syscomments AS dfn WITH(NOLOCK) ON dfn.id = o.id
WHERE OBJECTPROPERTY(o.id, N'IsRule') != 0
ORDER BY schemas.name, o.name";
      else
        return
            @"SELECT
  schemas.name AS schema_name,
  o.name AS rule_name,
  dfn.definition AS bound_object_expression
FROM sys.objects AS o WITH (NOLOCK)
INNER JOIN sys.schemas AS schemas WITH(NOLOCK) ON schemas.schema_id = o.schema_id
LEFT JOIN sys.sql_modules AS dfn WITH(NOLOCK) ON dfn.object_id = o.object_id
WHERE RTRIM(o.type) = 'R'
ORDER BY schemas.name, o.name";
    }

    public override void Read(IDataReader reader)
    {
      var sqlRuleModel = new SqlRuleModel(new Devart.SytaTor.DbObjectModels.ObjectModelName(this.Context.NameConverter, null), this.V9());
      string schemaName = reader.GetString(reader.GetOrdinal("schema_name"));
      // Name has to be set before AttachToSchema, because that method adds model.Name to the
      // ModelName parts.
      sqlRuleModel.Name =      reader.GetString(reader.GetOrdinal("rule_name"));
      this.d6(sqlRuleModel, reader.GetString(reader.GetOrdinal("bound_object_expression")));
      this.AttachToSchema(sqlRuleModel, schemaName, null);
    }
  }
}
