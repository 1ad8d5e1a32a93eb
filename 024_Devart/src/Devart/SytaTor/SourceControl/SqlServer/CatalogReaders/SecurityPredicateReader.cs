/*
 * Reads the predicates of security policies as SecurityPolicy objects nested under their policy,
 * with the predicate text itself used as the name.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the predicates of the security policies.
  /// </summary>
  internal class SecurityPredicateReader : CatalogObjectReader
  {
    public SecurityPredicateReader()
      : base("SecurityPredicates", DbObjectType.SecurityPolicy)
    {
      // A predicate has no name of its own, so its definition text is the key.
      this.NameField = "predicate_definition";
      this.SchemaField = "schema_name";
      this.ParentType = DbObjectType.SecurityPolicy;
      this.ParentField = "policy_name";
    }

    public override string GetQuery(string database)
    {
      // The inner join drops predicates whose object_id matches no policy. Rows are ordered by
      // schema and policy name only.
      return "SELECT p.name AS policy_name, SCHEMA_NAME(p.schema_id) AS schema_name, sp.predicate_type_desc, sp.predicate_definition FROM sys.security_predicates AS sp INNER JOIN sys.security_policies AS p ON p.object_id = sp.object_id ORDER BY schema_name, p.name";
    }
  }
}
