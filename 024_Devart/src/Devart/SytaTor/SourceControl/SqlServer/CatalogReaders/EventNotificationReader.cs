using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the event notifications of the database (the secondary reader: of the server).
  /// </summary>
  internal class EventNotificationReader : CatalogObjectReader
  {
    private readonly bool isSecondary;

    public EventNotificationReader(bool isSecondary)
      : base("EventNotifications", DbObjectType.EventNotification)
    {
      this.NameField = "name";
      this.isSecondary = isSecondary;
    }

    public override string GetQuery(string database)
    {
      return this.isSecondary ? Queries.ServerEventNotification : Queries.DatabaseEventNotification;
    }
  }
}
