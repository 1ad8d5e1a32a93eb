/*
 * Reads extended properties set on the database itself. Because no parent field is set, each row
 * is a top-level property named by the name column of Queries.ExtendedPropertiesForDatabase2005.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the extended properties of the databases.
  /// </summary>
  internal class DatabaseExtendedPropertiesReader : CatalogObjectReader
  {
    public DatabaseExtendedPropertiesReader()
      : base("DatabaseExtendedProperties", DbObjectType.ExtendedProperty)
    {
      this.NameField = "name";
    }

    public override string GetQuery(string database)
    {
      return Queries.ExtendedPropertiesForDatabase2005;
    }
  }
}
