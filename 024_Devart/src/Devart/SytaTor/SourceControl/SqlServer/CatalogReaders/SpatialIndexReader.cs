using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the spatial index settings of the indexes of the owner kind.
  /// </summary>
  internal class SpatialIndexReader : CatalogObjectReader
  {
    public SpatialIndexReader(DbObjectType ownerType)
      : base("SpatialIndexes" + ownerType.Name, DbObjectType.Index)
    {
      this.NameField = "name";
      this.SchemaField = "schema_name";
      this.ParentType = ownerType;
      this.ParentField = "parent_name";
    }

    public override string GetQuery(string database)
    {
      return this.ApplyConditions(Queries.SpatialIndexesProperties);
    }
  }
}
