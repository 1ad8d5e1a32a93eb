/*
 * Reads foreign keys as children of tables. name and schema_name identify the key, and parent_name
 * names the table it belongs to. The Queries.ForeignKeys template passes through ApplyConditions.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the foreign keys of the tables.
  /// </summary>
  internal class ForeignKeyReader : CatalogObjectReader
  {
    public ForeignKeyReader()
      : base("ForeignKeys", DbObjectType.ForeignKey)
    {
      this.NameField = "name";
      this.SchemaField = "schema_name";
      this.ParentType = DbObjectType.Table;
      this.ParentField = "parent_name";
    }

    public override string GetQuery(string database)
    {
      return this.ApplyConditions(Queries.ForeignKeys);
    }
  }
}
