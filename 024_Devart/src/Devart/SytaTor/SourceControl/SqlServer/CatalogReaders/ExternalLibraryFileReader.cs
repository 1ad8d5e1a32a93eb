/*
 * Reads the files of each external library as children of that library. The row's name is the
 * file's platform_desc, and library_name links the file to its library. Rows are sorted by library
 * name.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the files of the external libraries.
  /// </summary>
  internal class ExternalLibraryFileReader : CatalogObjectReader
  {
    public ExternalLibraryFileReader()
      : base("ExternalLibraryFiles", DbObjectType.ExternalLibrary)
    {
      this.NameField = "name";
      this.ParentType = DbObjectType.ExternalLibrary;
      this.ParentField = "library_name";
    }

    public override string GetQuery(string database)
    {
      return "SELECT l.name AS library_name, f.platform_desc AS name FROM sys.external_library_files AS f INNER JOIN sys.external_libraries AS l ON l.external_library_id = f.external_library_id ORDER BY l.name";
    }
  }
}
