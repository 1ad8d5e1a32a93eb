/*
 * Reads rule objects with their schema and definition text, builds a rule model per row and
 * attaches it to its schema through the AddToSchema method of the base class. When o366() is false
 * the query uses sysobjects, dbo.sysusers and dbo.syscomments; otherwise it uses sys.objects,
 * sys.schemas and sys.sql_modules. Both queries return the same three column names, so Read does
 * not depend on which one ran.
 */
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;

namespace f36l
{
  internal class RulesFetchQuery : SchemaObjectFetchQuery
  {
    public RulesFetchQuery()
      : base("Rules")
    {
    }

    public override string GetQuery(string serverVersion)
    {
      if (!this.o366())
      {
        return "SELECT\r\n  schemas.name AS schema_name,\r\n  o.name AS rule_name,\r\n  dfn.text AS bound_object_expression\r\nFROM sysobjects AS o\r\nINNER JOIN dbo.sysusers AS schemas ON schemas.uid = o.uid\r\nLEFT JOIN dbo.syscomments AS dfn ON dfn.id = o.id\r\nWHERE OBJECTPROPERTY(o.id, N'IsRule') != 0\r\nORDER BY schemas.name, o.name";
      }
      return "SELECT\r\n  schemas.name AS schema_name,\r\n  o.name AS rule_name,\r\n  dfn.definition AS bound_object_expression\r\nFROM sys.objects AS o\r\nINNER JOIN sys.schemas AS schemas ON schemas.schema_id = o.schema_id\r\nLEFT JOIN sys.sql_modules AS dfn ON dfn.object_id = o.object_id\r\nWHERE RTRIM(o.type) = 'R'\r\nORDER BY schemas.name, o.name";
    }

    public override void Read(IDataReader reader)
    {
      // Name must be set before AddToSchema, because AddToSchema copies model.Name into the "Name"
      // name part.
      SqlRuleModel model = new SqlRuleModel(new ObjectModelName(this.Context.NameConverter, (IServerInformation) null), this.F36T());
      int schemaNameOrdinal = reader.GetOrdinal("schema_name");
      string schemaName = reader.GetString(schemaNameOrdinal);
      int ruleNameOrdinal = reader.GetOrdinal("rule_name");
      ((DbObjectModel) model).Name = reader.GetString(ruleNameOrdinal);
      int expressionOrdinal = reader.GetOrdinal("bound_object_expression");
      string expression = reader.GetString(expressionOrdinal);
      // The definition text goes to L367 before the model is attached to its schema.
      this.L367(model, expression);
      this.AddToSchema((IDbObjectModel) model, schemaName, null);
    }
  }
}
