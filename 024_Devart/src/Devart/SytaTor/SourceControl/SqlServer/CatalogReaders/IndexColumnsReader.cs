/*
 * Reads index columns for one owner kind. Each column's parent is always an index, given by
 * index_name, and object_name names that index's owner. Unlike the other per-kind readers, this
 * one takes its type codes from OwnerType, which is the kind passed in.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the columns of the indexes of the owner kind.
  /// </summary>
  internal class IndexColumnsReader : CatalogObjectReader
  {
    public IndexColumnsReader(DbObjectType ownerType)
      : base("IndexColumns" + ownerType.Name, DbObjectType.Column)
    {
      this.NameField = "column_name";
      this.SchemaField = "schema_name";
      this.ParentType = DbObjectType.Index;
      this.ParentField = "index_name";
      this.OwnerType = ownerType;
      this.OwnerField = "object_name";
    }

    public override string GetQuery(string database)
    {
      return string.Format(this.ApplyConditions(Queries.IndexColumns2005), GetTypeCodes(this.OwnerType));
    }
  }
}
