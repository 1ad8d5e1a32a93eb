using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the extended properties of the database options and event sessions.
  /// </summary>
  internal class ExtendedPropertiesReader : CatalogObjectReader
  {
    public ExtendedPropertiesReader()
      : base("ManagementExtendedProperties", DbObjectType.ExtendedProperty)
    {
      this.NameField = "name";
    }

    public override string GetQuery(string database)
    {
      return Queries.ExtendedPropertiesForDatabase2005;
    }
  }
}
