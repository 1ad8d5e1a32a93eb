/*
 * Reads full-text index columns for one owner kind, so there is one instance per kind, named
 * "FullTextIndexColumns" followed by the kind's Name. Rows link to their owner by parent_name. The
 * query gets its conditions first and then the kind's type codes.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the columns of the full-text indexes of the owner kind.
  /// </summary>
  internal class FullTextIndexColumnsReader : CatalogObjectReader
  {
    public FullTextIndexColumnsReader(DbObjectType ownerType)
      : base("FullTextIndexColumns" + ownerType.Name, DbObjectType.Column)
    {
      this.NameField = "column_name";
      this.SchemaField = "schema_name";
      this.ParentType = ownerType;
      this.ParentField = "parent_name";
    }

    public override string GetQuery(string database)
    {
      return string.Format(this.ApplyConditions(Queries.FulltextIndexColumns), GetTypeCodes(this.ParentType));
    }
  }
}
