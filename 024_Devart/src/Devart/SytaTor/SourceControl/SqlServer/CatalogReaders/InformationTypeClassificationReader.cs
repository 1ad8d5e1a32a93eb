/*
 * Reads the classified columns under each information type. col.name names the row, and
 * information_type, cast to nvarchar(128), links it to the type row that the information-type
 * reader produces with the same cast. Classifications with no information type are left out, and
 * joining on major_id and minor_id finds the column.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the columns of each information type.
  /// </summary>
  internal class InformationTypeClassificationReader : CatalogObjectReader
  {
    public InformationTypeClassificationReader()
      : base("InformationTypeClassifications", DbObjectType.SensitivityClassification)
    {
      this.NameField = "name";
      this.ParentType = DbObjectType.SensitivityClassification;
      this.ParentField = "information_type";
    }

    public override string GetQuery(string database)
    {
      return "SELECT CAST(c.information_type AS nvarchar(128)) AS information_type, col.name FROM sys.sensitivity_classifications AS c INNER JOIN sys.columns AS col ON col.object_id = c.major_id AND col.column_id = c.minor_id WHERE c.information_type IS NOT NULL ORDER BY information_type";
    }
  }
}
