using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the columns of the objects of the owner kind (views, table-valued functions); a
  /// column of an object of another kind finds no owner and is left out.
  /// </summary>
  internal class ColumnReader : CatalogObjectReader
  {
    public ColumnReader(DbObjectType ownerType)
      : base("Columns" + ownerType.Name, DbObjectType.Column)
    {
      this.NameField = "column_name";
      this.SchemaField = "schema_name";
      this.ParentType = ownerType;
      this.ParentField = "object_name";
    }

    public override string GetQuery(string database)
    {
      return string.Format(this.ApplyConditions(Queries.Columns), GetTypeCodes(this.ParentType));
    }
  }
}
