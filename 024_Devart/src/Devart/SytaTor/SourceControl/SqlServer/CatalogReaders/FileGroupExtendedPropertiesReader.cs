/*
 * Reads extended properties of filegroups. Each property is named by name, carries property_value,
 * and is linked to its filegroup through the parent column.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the extended properties of the filegroups.
  /// </summary>
  internal class FileGroupExtendedPropertiesReader : CatalogObjectReader
  {
    public FileGroupExtendedPropertiesReader()
      : base("FileGroupExtendedProperties", DbObjectType.ExtendedProperty)
    {
      this.NameField = "name";
      this.ParentType = DbObjectType.FileGroup;
      this.ParentField = "parent";
    }

    public override string GetQuery(string database)
    {
      // major_id is matched to the filegroup's data_space_id and limited to the class value in the
      // WHERE clause. Rows are sorted by filegroup, then by property name.
      return "SELECT fg.name AS parent, p.name, p.value AS property_value FROM sys.extended_properties AS p INNER JOIN sys.filegroups AS fg ON fg.data_space_id = p.major_id WHERE p.class = 20 ORDER BY fg.name, p.name";
    }
  }
}
