/*
 * Reads each audited action of a database audit specification as a child row. The action name
 * becomes the row's name, and specification_name links the row to its specification.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the actions of the database audit specifications.
  /// </summary>
  internal class AuditSpecificationDetailReader : CatalogObjectReader
  {
    public AuditSpecificationDetailReader()
      : base("AuditSpecificationDetails", DbObjectType.AuditSpecification)
    {
      this.NameField = "name";
      this.ParentType = DbObjectType.AuditSpecification;
      this.ParentField = "specification_name";
    }

    public override string GetQuery(string database)
    {
      // The inner join drops any detail that has no matching specification, and sorting by
      // specification name keeps each specification's rows together.
      return "SELECT s.name AS specification_name, d.audit_action_name AS name, d.audited_result FROM sys.database_audit_specification_details AS d INNER JOIN sys.database_audit_specifications AS s ON s.database_specification_id = d.database_specification_id ORDER BY s.name";
    }
  }
}
