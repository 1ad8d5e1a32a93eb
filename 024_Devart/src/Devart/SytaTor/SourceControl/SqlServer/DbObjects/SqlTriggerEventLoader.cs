/*
 * Loads the events that database-level triggers fire on and merges each into the trigger's event
 * flags and its per-event firing order. GetQuery picks a catalog query by server version; Read
 * then runs once per row and only updates triggers already registered under the database name,
 * skipping any row whose trigger is not found.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer.DbObjects
{
  internal class SqlTriggerEventLoader : ObjectPropertiesLoaderBase
  {
    public SqlTriggerEventLoader()
      : base("TriggersEvents", new[] { DbObjectType.Trigger | DbObjectType.DdlTrigger | DbObjectType.Database })
    {
    }

    public override string GetQuery(string dbserver)
    {
      if (IsSql2008Compatible())
      {
        // DISTINCT keeps each trigger and event pair to a single row, and rows are ordered by
        // trigger, then by event.
        return @"SELECT DISTINCT
  e.type_desc as type_desc,
  t.name AS trigger_name,
  e.is_first,
  e.is_last
FROM sys.trigger_events AS e
  LEFT JOIN sys.triggers AS t ON t.object_id = e.object_id
WHERE parent_class = 0
ORDER BY trigger_name, type_desc";
      }

      if (IsSql2005Compatible())
      {
        return @"SELECT
  e.type_desc,
  t.name AS trigger_name,
  e.is_first,
  e.is_last
FROM sys.trigger_events AS e
  LEFT JOIN sys.triggers AS t ON t.object_id = e.object_id
WHERE parent_class = 0
ORDER BY trigger_name";
      }

      throw new NotSupportedException();
    }

    public override void Read(IDataReader reader)
    {
      string triggerName = reader.GetString(reader.GetOrdinal("trigger_name"));
      var trigger = GetObject(triggerName, this.Context.GetDatabaseName()) as SqlTriggerModel;
      if (trigger == null)
      {
        return;
      }

      SqlTriggerEvent triggerEvent = SqlTriggerEvent.Parse(reader.GetString(reader.GetOrdinal("type_desc")));
      // Events accumulate across rows: a trigger with CREATE_TABLE and DROP_TABLE rows ends up
      // with both bits set.
      var events = (SqlTriggerEvent)(object)((TriggerModel)trigger).ExecutionEvents;
      events |= triggerEvent;
      ((TriggerModel)trigger).ExecutionEvents = (TriggerEvent)events;

      Dictionary<SqlTriggerEvent, TriggerOrder> orders = trigger.TriggerOrders;
      if (orders == null)
      {
        trigger.TriggerOrders = orders = new Dictionary<SqlTriggerEvent, TriggerOrder>();
      }

      // Orders are keyed by event, so a repeated row for the same event overwrites the earlier
      // order instead of adding a second one.
      orders[triggerEvent] = SqlLoaderHelper.ReadTriggerOrder(reader, "is_first", "is_last");
    }
  }
}
