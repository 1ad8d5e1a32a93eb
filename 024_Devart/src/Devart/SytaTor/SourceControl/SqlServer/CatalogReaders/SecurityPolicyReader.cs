/*
 * Reads row-level security policies as SecurityPolicy objects keyed by schema_name and name.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the row-level security policies.
  /// </summary>
  internal class SecurityPolicyReader : CatalogObjectReader
  {
    public SecurityPolicyReader()
      : base("SecurityPolicies", DbObjectType.SecurityPolicy)
    {
      this.NameField = "name";
      this.SchemaField = "schema_name";
    }

    public override string GetQuery(string database)
    {
      // Each policy row also carries is_enabled and is_schema_bound, and rows are ordered by
      // schema, then policy name.
      return "SELECT p.name, SCHEMA_NAME(p.schema_id) AS schema_name, p.is_enabled, p.is_schema_bound FROM sys.security_policies AS p ORDER BY schema_name, p.name";
    }
  }
}
