/*
 * Reads DML triggers of one owner kind, keyed by trigger_name under a parent of that kind, with
 * schema_name and parent_object_name as its schema and parent fields.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the DML triggers of the owner kind.
  /// </summary>
  internal class TriggerReader : CatalogObjectReader
  {
    public TriggerReader(DbObjectType ownerType)
      : base("Triggers" + ownerType.Name, DbObjectType.Trigger)
    {
      this.NameField = "trigger_name";
      this.SchemaField = "schema_name";
      this.ParentType = ownerType;
      this.ParentField = "parent_object_name";
    }

    public override string GetQuery(string database)
    {
      // The Azure text is chosen when IsAzureSqlDB returns true. Conditions are applied before the
      // owner's type codes are formatted in.
      return string.Format(this.ApplyConditions(this.IsAzureSqlDB() ? Queries.TableTriggersAzure : Queries.TableTriggers2005), GetTypeCodes(this.ParentType));
    }
  }
}
