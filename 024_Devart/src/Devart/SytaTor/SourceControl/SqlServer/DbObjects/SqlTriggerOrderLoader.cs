/*
 * Reads the first and last firing order of triggers defined on tables and views, and stores it per
 * event on trigger models that are already loaded. GetQuery formats the table-and-view type list
 * into one of two queries. The catalog-view query returns one row per trigger event. The legacy
 * system-table query returns one row per trigger, with insert, update and delete flags and their
 * first and last properties. Read keys each row by schema and trigger name, and it must test
 * server compatibility the same way GetQuery did, because the two queries return different
 * columns.
 */
using System.Collections.Generic;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer.DbObjects
{
  internal class SqlTriggerOrderLoader : ObjectDetailsLoaderBase
  {
    public SqlTriggerOrderLoader()
      : base(DbObjectType.Schema | DbObjectType.Trigger, "TriggersOrder")
    {
    }

    public override string GetQuery(string dbserver)
    {
      // Both query texts contain a {0} placeholder, which is filled with the object type codes for
      // tables and views.
      return string.Format(IsSql2005Compatible()
        ? @"SELECT
  schemas.name AS schema_name,
  triggers.name AS trigger_name,
  trigger_events.type_desc AS event_type,
  trigger_events.is_first AS is_first,
  trigger_events.is_last AS is_last
FROM sys.triggers as triggers
  INNER JOIN sys.trigger_events as trigger_events
    ON triggers.object_id = trigger_events.object_id
  INNER JOIN sys.objects AS objects
    ON objects.object_id = triggers.parent_id
  INNER JOIN sys.schemas AS schemas
    ON schemas.schema_id = objects.schema_id
WHERE
  RTRIM(objects.type) IN ({0}) AND parent_class = 1
ORDER BY schemas.name, triggers.name"
        : @"SELECT
  users.name AS schema_name,
  objects.name AS trigger_name,
  OBJECTPROPERTY(objects.id, 'ExecIsInsertTrigger')      as is_insert,
  OBJECTPROPERTY(objects.id, 'ExecIsUpdateTrigger')      as is_update,
  OBJECTPROPERTY(objects.id, 'ExecIsDeleteTrigger')      as is_delete,
  OBJECTPROPERTY(objects.id, 'ExecIsFirstInsertTrigger') as is_first_insert,
  OBJECTPROPERTY(objects.id, 'ExecIsLastInsertTrigger')  as is_last_insert,
  OBJECTPROPERTY(objects.id, 'ExecIsFirstUpdateTrigger') as is_first_update,
  OBJECTPROPERTY(objects.id, 'ExecIsLastUpdateTrigger')  as is_last_update,
  OBJECTPROPERTY(objects.id, 'ExecIsFirstDeleteTrigger') as is_first_delete,
  OBJECTPROPERTY(objects.id, 'ExecIsLastDeleteTrigger')  as is_last_delete
FROM dbo.sysobjects as objects
  INNER JOIN dbo.sysusers AS users ON objects.uid = users.uid
  INNER JOIN dbo.sysobjects AS owners ON owners.id = objects.parent_obj
WHERE
  objects.type = 'TR' AND RTRIM(owners.type) IN ({0})
ORDER BY users.name, objects.name",
        SqlLoaderHelper.GetObjectTypeList(DbObjectType.Table | DbObjectType.View));
    }

    public override void Read(IDataReader reader)
    {
      string schemaName = reader.GetString(reader.GetOrdinal("schema_name"));
      string triggerName = reader.GetString(reader.GetOrdinal("trigger_name"));
      // Rows whose trigger is not already present as a SqlTriggerModel under this schema are
      // ignored.
      var trigger = GetObject(triggerName, schemaName) as SqlTriggerModel;
      if (trigger == null)
      {
        return;
      }

      // The dictionary is created on first use and then shared by every row for the same trigger.
      Dictionary<SqlTriggerEvent, TriggerOrder> orders = trigger.TriggerOrders;
      if (orders == null)
      {
        trigger.TriggerOrders = orders = new Dictionary<SqlTriggerEvent, TriggerOrder>();
      }

      // Catalog-view rows carry one event each, named in the event_type column.
      if (IsSql2005Compatible())
      {
        SqlTriggerEvent triggerEvent = SqlTriggerEvent.Parse(reader.GetString(reader.GetOrdinal("event_type")));
        orders[triggerEvent] = SqlLoaderHelper.ReadTriggerOrder(reader, "is_first", "is_last");
        return;
      }

      // Each DML event is checked on its own, so an insert-and-update trigger gets two entries,
      // each read from its own first and last columns.
      if (reader.GetBoolean(reader.GetOrdinal("is_insert")))
      {
        orders[SqlTriggerEvent.Insert] = SqlLoaderHelper.ReadTriggerOrder(reader, "is_first_insert", "is_last_insert");
      }

      if (reader.GetBoolean(reader.GetOrdinal("is_update")))
      {
        orders[SqlTriggerEvent.Update] = SqlLoaderHelper.ReadTriggerOrder(reader, "is_first_update", "is_last_update");
      }

      if (reader.GetBoolean(reader.GetOrdinal("is_delete")))
      {
        orders[SqlTriggerEvent.Delete] = SqlLoaderHelper.ReadTriggerOrder(reader, "is_first_delete", "is_last_delete");
      }
    }
  }
}
