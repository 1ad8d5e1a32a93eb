/*
 * Reads the properties of search property lists. Each is keyed by property_name and nested under
 * its SearchPropertyList, so the object type and the parent type are the same kind.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the properties of the search property lists.
  /// </summary>
  internal class SearchPropertyReader : CatalogObjectReader
  {
    public SearchPropertyReader()
      : base("SearchProperties", DbObjectType.SearchPropertyList)
    {
      this.NameField = "property_name";
      this.ParentType = DbObjectType.SearchPropertyList;
      this.ParentField = "list_name";
    }

    public override string GetQuery(string database)
    {
      return Queries.SearchProperties;
    }
  }
}
