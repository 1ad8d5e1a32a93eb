/*
 * Reads indexes defined on table-valued functions, each linked to its function by parent_name
 * within schema_name. GetQuery uses the Azure template when IsAzureSqlDB() is true, then applies
 * the conditions to whichever template it chose.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the indexes of the table-valued functions.
  /// </summary>
  internal class FunctionIndexReader : CatalogObjectReader
  {
    public FunctionIndexReader()
      : base("FunctionIndexes", DbObjectType.Index)
    {
      this.NameField = "name";
      this.SchemaField = "schema_name";
      this.ParentType = DbObjectType.Function;
      this.ParentField = "parent_name";
    }

    public override string GetQuery(string database)
    {
      return this.ApplyConditions(this.IsAzureSqlDB() ? Queries.FunctionIndexConstraints2005Azure : Queries.FunctionIndexConstraints2005);
    }
  }
}
