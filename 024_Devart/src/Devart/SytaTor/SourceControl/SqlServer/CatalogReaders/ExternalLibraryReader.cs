/*
 * Reads external libraries with their language and scope. They are top-level objects named by the
 * name column and sorted by name; the library-file reader attaches to them by library name.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the external libraries.
  /// </summary>
  internal class ExternalLibraryReader : CatalogObjectReader
  {
    public ExternalLibraryReader()
      : base("ExternalLibraries", DbObjectType.ExternalLibrary)
    {
      this.NameField = "name";
    }

    public override string GetQuery(string database)
    {
      return "SELECT l.name, l.language, l.scope_desc FROM sys.external_libraries AS l ORDER BY l.name";
    }
  }
}
