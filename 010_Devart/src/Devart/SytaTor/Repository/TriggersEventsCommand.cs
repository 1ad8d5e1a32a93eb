/*
 * Reads the events that fire database-level DDL triggers and records them on already loaded
 * SqlTriggerModel objects. Each row carries one event name and its first/last flags. Read ORs the
 * event into the trigger's ExecutionEvents and stores its order under that event in TriggerOrders.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor;
namespace Devart.SytaTor.Repository
{
  internal class TriggersEventsCommand : TriggerCommandBase
  {
    public TriggersEventsCommand()
: base("Triggers Events", new DbObjectType[1]
{
       DbObjectType.Trigger | DbObjectType.DdlTrigger | DbObjectType.Database
})    {
    }
    public override string GetQuery(string serverVersion)
    {
      // parent_class = 0 limits rows to database-scoped triggers. From 2008 on, DISTINCT removes
      // duplicate rows and the results are ordered by event as well as name. 2005 uses the same
      // join without DISTINCT. Anything older throws.
      if (this.IsSqlServer2008OrLater())
        return "SELECT DISTINCT\r\n  e.type_desc as type_desc,\r\n  t.name AS trigger_name,\r\n  e.is_first,\r\n  e.is_last\r\nFROM sys.trigger_events AS e WITH(NOLOCK)\r\n  LEFT JOIN sys.triggers AS t WITH(NOLOCK) ON t.object_id = e.object_id\r\nWHERE parent_class = 0\r\nORDER BY trigger_name, type_desc";
      if (this.IsSqlServer2005OrLater())
        return "SELECT\r\n  e.type_desc,\r\n  t.name AS trigger_name,\r\n  e.is_first,\r\n  e.is_last\r\nFROM sys.trigger_events AS e WITH(NOLOCK)\r\n  LEFT JOIN sys.triggers AS t WITH(NOLOCK) ON t.object_id = e.object_id\r\nWHERE parent_class = 0\r\nORDER BY trigger_name";
      throw new NotSupportedException();
    }

    public override void Read(IDataReader reader)
    {
      string triggerName = reader.GetString(reader.GetOrdinal("trigger_name"));
      // Triggers are looked up by name in the current database. Rows for triggers that were not
      // loaded are ignored.
      SqlTriggerModel objectModel = this.FindObject(triggerName, this.Context.GetDatabaseName()) as SqlTriggerModel;
      if (objectModel == null)
        return;
      SqlTriggerEvent sqlTriggerEvent = SqlTriggerEvent.FromString(reader.GetString(reader.GetOrdinal("type_desc")));
      SqlTriggerEvent executionEvents = (SqlTriggerEvent) objectModel.ExecutionEvents;
      // Events accumulate across rows. For example, a trigger with CREATE_TABLE and ALTER_TABLE
      // rows ends up with both flags set.
      executionEvents |= sqlTriggerEvent;
      objectModel.ExecutionEvents = (TriggerEvent) executionEvents;
      Dictionary<SqlTriggerEvent, TriggerOrder> dictionary = objectModel.TriggerOrders;
      // The order map is created on first use and then shared by later rows for the same trigger.
      if (dictionary == null)
        objectModel.TriggerOrders = dictionary = new Dictionary<SqlTriggerEvent, TriggerOrder>();
      // A later row for the same event overwrites the earlier order.
      dictionary[sqlTriggerEvent] = SqlCommandBase.GetOrder(reader, "is_first", "is_last");
    }
  }

}
