/*
 * Reads server audits as ServerAudit objects keyed by name.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the server audits.
  /// </summary>
  internal class ServerAuditReader : CatalogObjectReader
  {
    public ServerAuditReader()
      : base("ServerAudits", DbObjectType.ServerAudit)
    {
      this.NameField = "name";
    }

    public override string GetQuery(string database)
    {
      // Each row carries the audit's type, failure action, queue delay and enabled state, and rows
      // are ordered by name.
      return "SELECT a.name, a.type_desc, a.on_failure_desc, a.queue_delay, a.is_state_enabled FROM sys.server_audits AS a ORDER BY a.name";
    }
  }
}
