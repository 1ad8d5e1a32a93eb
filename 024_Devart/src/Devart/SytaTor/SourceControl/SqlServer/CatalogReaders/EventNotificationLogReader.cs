/*
 * Reads the event types of each event notification as children of that notification. Each row is
 * named by type_desc and linked by the name column. The isSecondary flag given to the constructor
 * selects the server-level query when true and the database-level query when false.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the events of the event notifications.
  /// </summary>
  internal class EventNotificationLogReader : CatalogObjectReader
  {
    private readonly bool isSecondary;

    public EventNotificationLogReader(bool isSecondary)
      : base("EventNotificationEvents", DbObjectType.EventNotification)
    {
      this.NameField = "type_desc";
      this.ParentType = DbObjectType.EventNotification;
      this.ParentField = "name";
      this.isSecondary = isSecondary;
    }

    public override string GetQuery(string database)
    {
      return this.isSecondary ? Queries.ServerEventNotificationEvents : Queries.DatabaseEventNotificationEvents;
    }
  }
}
