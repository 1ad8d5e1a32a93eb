/*
 * Reads table columns as Column objects keyed by column_name under a Table parent, with
 * schema_name and object_name as its schema and parent fields.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the columns of the tables.
  /// </summary>
  internal class TableColumnReader : CatalogObjectReader
  {
    public TableColumnReader()
      : base("TableColumns", DbObjectType.Column)
    {
      this.NameField = "column_name";
      this.SchemaField = "schema_name";
      this.ParentType = DbObjectType.Table;
      this.ParentField = "object_name";
    }

    public override string GetQuery(string database)
    {
      // ApplyConditions runs first and string.Format runs last, so any braces in text that
      // ApplyConditions adds would be read as format items.
      return string.Format(this.ApplyConditions(Queries.Columns), GetTypeCodes(this.ParentType));
    }
  }
}
