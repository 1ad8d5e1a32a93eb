/*
 * Reads indexes of views as Index objects keyed by name under a View parent, with schema_name and
 * parent_name as its schema and parent fields. The query is Queries.ViewsIndexes after
 * ApplyConditions.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the indexes of the views.
  /// </summary>
  internal class ViewIndexReader : CatalogObjectReader
  {
    public ViewIndexReader()
      : base("ViewIndexes", DbObjectType.Index)
    {
      this.NameField = "name";
      this.SchemaField = "schema_name";
      this.ParentType = DbObjectType.View;
      this.ParentField = "parent_name";
    }

    public override string GetQuery(string database)
    {
      return this.ApplyConditions(Queries.ViewsIndexes);
    }
  }
}
