/*
 * Reads DDL triggers named by the trigger_name column. The query is Queries.DatabaseTriggers2005
 * after it has passed through ApplyConditions.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the database DDL triggers.
  /// </summary>
  internal class DdlTriggerReader : CatalogObjectReader
  {
    public DdlTriggerReader()
      : base("DdlTriggers", DbObjectType.DdlTrigger)
    {
      this.NameField = "trigger_name";
    }

    public override string GetQuery(string database)
    {
      return this.ApplyConditions(Queries.DatabaseTriggers2005);
    }
  }
}
