/*
 * Reads the columns of foreign keys, with two links on each row. foreign_key names the parent key,
 * table_name names the owning table, and schema_name scopes both. The template passes through
 * ApplyConditions.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the columns of the foreign keys.
  /// </summary>
  internal class ForeignKeyColumnsReader : CatalogObjectReader
  {
    public ForeignKeyColumnsReader()
      : base("ForeignKeyColumns", DbObjectType.Column)
    {
      this.NameField = "column_name";
      this.SchemaField = "schema_name";
      this.ParentType = DbObjectType.ForeignKey;
      this.ParentField = "foreign_key";
      this.OwnerType = DbObjectType.Table;
      this.OwnerField = "table_name";
    }

    public override string GetQuery(string database)
    {
      return this.ApplyConditions(Queries.ForeignKeyColumns);
    }
  }
}
