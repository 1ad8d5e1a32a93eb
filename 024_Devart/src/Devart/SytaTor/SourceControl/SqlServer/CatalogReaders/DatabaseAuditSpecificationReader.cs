/*
 * Reads database audit specifications together with their audit name and enabled flag. The left
 * join keeps a specification whose audit_guid matches no server audit, and its audit_name is then
 * null. Rows are sorted by name.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the database audit specifications.
  /// </summary>
  internal class DatabaseAuditSpecificationReader : CatalogObjectReader
  {
    public DatabaseAuditSpecificationReader()
      : base("DatabaseAuditSpecifications", DbObjectType.AuditSpecification)
    {
      this.NameField = "name";
    }

    public override string GetQuery(string database)
    {
      return "SELECT s.name, a.name AS audit_name, s.is_state_enabled FROM sys.database_audit_specifications AS s LEFT JOIN sys.server_audits AS a ON a.audit_guid = s.audit_guid ORDER BY s.name";
    }
  }
}
