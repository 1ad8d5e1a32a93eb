/*
 * Reads the firing events of DML triggers for one owner kind, keyed by event_type under the
 * Trigger named in trigger_name.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the events of the DML triggers.
  /// </summary>
  internal class TriggerEventsReader : CatalogObjectReader
  {
    /// <summary>
    /// Holds the owner kind whose type codes fill the query; ParentType stays Trigger, so the owner
    /// kind is kept only here.
    /// </summary>
    private readonly DbObjectType ownerType;

    public TriggerEventsReader(DbObjectType ownerType)
      : base("TriggerEvents" + ownerType.Name, DbObjectType.Trigger)
    {
      this.NameField = "event_type";
      this.SchemaField = "schema_name";
      this.ParentType = DbObjectType.Trigger;
      this.ParentField = "trigger_name";
      this.ownerType = ownerType;
    }

    public override string GetQuery(string database)
    {
      return string.Format(this.ApplyConditions(Queries.TriggerOrder2005), GetTypeCodes(this.ownerType));
    }
  }
}
