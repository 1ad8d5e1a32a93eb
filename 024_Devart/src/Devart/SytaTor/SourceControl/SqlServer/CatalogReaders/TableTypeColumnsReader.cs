/*
 * Reads the columns of user table types as Column objects keyed by column_name under a
 * UserTableType parent. Unlike TableColumnReader, its query is not formatted with type codes and
 * only passes through ApplyConditions.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the columns of the user table types.
  /// </summary>
  internal class TableTypeColumnsReader : CatalogObjectReader
  {
    public TableTypeColumnsReader()
      : base("TableTypeColumns", DbObjectType.Column)
    {
      this.NameField = "column_name";
      this.SchemaField = "schema_name";
      this.ParentType = DbObjectType.UserTableType;
      this.ParentField = "object_name";
    }

    public override string GetQuery(string database)
    {
      return this.ApplyConditions(Queries.TableTypeColumns);
    }
  }
}
