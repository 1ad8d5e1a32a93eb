/*
 * Reads the firing order of DML triggers on tables and views and stores it per event in each
 * loaded SqlTriggerModel's TriggerOrders map. Two row shapes are used, chosen by the same version
 * check in both GetQuery and Read. From 2005 on, each row holds one trigger event with its
 * first/last flags. Older servers return one row per trigger, with insert, update and delete flags
 * and a first/last pair for each. Triggers not already loaded are skipped.
 */
using System.Collections.Generic;
using System.Data;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor;
namespace Devart.SytaTor.Repository
{
  internal class TriggersOrderCommand : TriggerOrderCommandBase
  {
    public TriggersOrderCommand()
: base(DbObjectType.Schema | DbObjectType.Trigger, "Triggers Order")    {
    }
    public override string GetQuery(string serverVersion)
    {
      // {0} receives the type codes for Table | View, which limits results to triggers whose
      // parent is a table or view. On 2005 and later, parent_class = 1 selects object-level
      // triggers, and the schema comes from the parent object. Older servers use sysobjects and
      // sysusers and compute every flag with OBJECTPROPERTY.
      return string.Format(this.IsSqlServer2005OrLater() ? "SELECT\r\n  schemas.name AS schema_name,\r\n  triggers.name AS trigger_name,\r\n  trigger_events.type_desc AS event_type,\r\n  trigger_events.is_first AS is_first,\r\n  trigger_events.is_last AS is_last\r\nFROM sys.triggers as triggers WITH (NOLOCK)\r\n  INNER JOIN sys.trigger_events as trigger_events WITH(NOLOCK)\r\n    ON triggers.object_id = trigger_events.object_id\r\n  INNER JOIN sys.objects AS objects WITH(NOLOCK)\r\n    ON objects.object_id = triggers.parent_id\r\n  INNER JOIN sys.schemas AS schemas WITH(NOLOCK)\r\n    ON schemas.schema_id = objects.schema_id\r\nWHERE\r\n  RTRIM(objects.type) IN ({0}) AND parent_class = 1\r\nORDER BY schemas.name, triggers.name" : "SELECT\r\n  users.name AS schema_name,\r\n  objects.name AS trigger_name,\r\n  OBJECTPROPERTY(objects.id, 'ExecIsInsertTrigger')      as is_insert,\r\n  OBJECTPROPERTY(objects.id, 'ExecIsUpdateTrigger')      as is_update,\r\n  OBJECTPROPERTY(objects.id, 'ExecIsDeleteTrigger')      as is_delete,\r\n  OBJECTPROPERTY(objects.id, 'ExecIsFirstInsertTrigger') as is_first_insert,\r\n  OBJECTPROPERTY(objects.id, 'ExecIsLastInsertTrigger')  as is_last_insert,\r\n  OBJECTPROPERTY(objects.id, 'ExecIsFirstUpdateTrigger') as is_first_update,\r\n  OBJECTPROPERTY(objects.id, 'ExecIsLastUpdateTrigger')  as is_last_update,\r\n  OBJECTPROPERTY(objects.id, 'ExecIsFirstDeleteTrigger') as is_first_delete,\r\n  OBJECTPROPERTY(objects.id, 'ExecIsLastDeleteTrigger')  as is_last_delete\r\nFROM dbo.sysobjects as objects WITH(NOLOCK)\r\n  INNER JOIN dbo.sysusers AS users WITH(NOLOCK) ON objects.uid = users.uid\r\n  INNER JOIN dbo.sysobjects AS owners WITH(NOLOCK) ON owners.id = objects.parent_obj\r\nWHERE\r\n  objects.type = 'TR' AND RTRIM(owners.type) IN ({0})\r\nORDER BY users.name, objects.name", (object) SqlCommandBase.GetObjectTypeList(DbObjectType.Table | DbObjectType.View));
    }

    public override void Read(IDataReader reader)
    {
      string schemaName = reader.GetString(reader.GetOrdinal("schema_name"));
      string triggerName = reader.GetString(reader.GetOrdinal("trigger_name"));
      // Triggers are found by name within the schema reported for the row.
      SqlTriggerModel objectModel = this.FindObject(triggerName, schemaName) as SqlTriggerModel;
      if (objectModel == null)
        return;
      Dictionary<SqlTriggerEvent, TriggerOrder> dictionary = objectModel.TriggerOrders;
      // The map is created lazily so that rows for the same trigger add to one dictionary.
      if (dictionary == null)
        objectModel.TriggerOrders = dictionary = new Dictionary<SqlTriggerEvent, TriggerOrder>();
      // This check must match the query choice in GetQuery, because the two row shapes have
      // different columns.
      if (this.IsSqlServer2005OrLater())
      {
        SqlTriggerEvent key = SqlTriggerEvent.FromString(reader.GetString(reader.GetOrdinal("event_type")));
        // One row yields one entry keyed by the event name. Repeated events overwrite earlier
        // entries.
        dictionary[key] = SqlCommandBase.GetOrder(reader, "is_first", "is_last");
      }
      else
      {
        // A pre-2005 row can produce up to three entries. For example, an insert-and-delete
        // trigger adds Insert and Delete but no Update.
        if (reader.GetBoolean(reader.GetOrdinal("is_insert")))
          dictionary[SqlTriggerEvent.Insert] = SqlCommandBase.GetOrder(reader, "is_first_insert", "is_last_insert");
        if (reader.GetBoolean(reader.GetOrdinal("is_update")))
          dictionary[SqlTriggerEvent.Update] = SqlCommandBase.GetOrder(reader, "is_first_update", "is_last_update");
        // When the trigger does not fire on delete, the method stops and adds no Delete entry.
        if (!reader.GetBoolean(reader.GetOrdinal("is_delete")))
          return;
        dictionary[SqlTriggerEvent.Delete] = SqlCommandBase.GetOrder(reader, "is_first_delete", "is_last_delete");
      }
    }
  }

}
