/*
 * Reads event sessions, each named by the name column, with their retention mode, dispatch latency
 * and startup state. The rows come from sys.server_event_sessions and are sorted by name.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the extended event sessions.
  /// </summary>
  internal class DatabaseEventSessionReader : CatalogObjectReader
  {
    public DatabaseEventSessionReader()
      : base("DatabaseEventSessions", DbObjectType.EventSession)
    {
      this.NameField = "name";
    }

    public override string GetQuery(string database)
    {
      return "SELECT s.name, s.event_retention_mode_desc, s.max_dispatch_latency, s.startup_state FROM sys.server_event_sessions AS s ORDER BY s.name";
    }
  }
}
