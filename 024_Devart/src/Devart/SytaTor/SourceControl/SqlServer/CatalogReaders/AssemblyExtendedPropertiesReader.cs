/*
 * Reads extended properties as children of assemblies. Each row is named by the name column and
 * attached through the parent column, and the SQL comes from
 * Queries.ExtendedPropertiesForAssembly.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the extended properties of the assemblies.
  /// </summary>
  internal class AssemblyExtendedPropertiesReader : CatalogObjectReader
  {
    public AssemblyExtendedPropertiesReader()
      : base("AssemblyExtendedProperties", DbObjectType.ExtendedProperty)
    {
      this.NameField = "name";
      this.ParentType = DbObjectType.Assembly;
      this.ParentField = "parent";
    }

    public override string GetQuery(string database)
    {
      return Queries.ExtendedPropertiesForAssembly;
    }
  }
}
