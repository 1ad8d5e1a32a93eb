/*
 * Reads the targets of each event session as children of that session. t.name names the row, and
 * session_name links it to its session. The inner join leaves out targets that have no session
 * row, and sorting by session name, then target name, keeps each session's targets together.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the targets of the extended event sessions.
  /// </summary>
  internal class EventSessionTargetReader : CatalogObjectReader
  {
    private readonly bool isSecondary;

    public EventSessionTargetReader(bool isSecondary)
      : base("EventSessionTargets", DbObjectType.EventSession)
    {
      this.NameField = "name";
      this.ParentType = DbObjectType.EventSession;
      this.ParentField = "session_name";
      this.isSecondary = isSecondary;
    }

    public override string GetQuery(string database)
    {
      return "SELECT s.name AS session_name, t.name FROM sys.server_event_session_targets AS t INNER JOIN sys.server_event_sessions AS s ON s.event_session_id = t.event_session_id ORDER BY s.name, t.name";
    }
  }
}
