/*
 * Reads the full-text indexes of one owner kind; the reader name ends in the kind's Name, giving
 * each kind its own reader. index_name names the index and parent_name names its owner. The kind's
 * type codes are formatted into the template after ApplyConditions.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the full-text indexes of the owner kind.
  /// </summary>
  internal class FullTextIndexReader : CatalogObjectReader
  {
    public FullTextIndexReader(DbObjectType ownerType)
      : base("FullTextIndexes" + ownerType.Name, DbObjectType.Index)
    {
      this.NameField = "index_name";
      this.SchemaField = "schema_name";
      this.ParentType = ownerType;
      this.ParentField = "parent_name";
    }

    public override string GetQuery(string database)
    {
      return string.Format(this.ApplyConditions(Queries.FulltextIndexes), GetTypeCodes(this.ParentType));
    }
  }
}
