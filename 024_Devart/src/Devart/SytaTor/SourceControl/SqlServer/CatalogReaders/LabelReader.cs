/*
 * Lists each distinct sensitivity label used in the database as a SensitivityClassification
 * object, one row per label.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the sensitivity labels in use.
  /// </summary>
  internal class LabelReader : CatalogObjectReader
  {
    public LabelReader()
      : base("SensitivityLabels", DbObjectType.SensitivityClassification)
    {
      this.NameField = "name";
    }

    public override string GetQuery(string database)
    {
      // Labels are cast to nvarchar(128) and aliased name so the NameField column exists; NULL
      // labels are dropped and rows are sorted by name.
      return "SELECT DISTINCT CAST(c.label AS nvarchar(128)) AS name FROM sys.sensitivity_classifications AS c WHERE c.label IS NOT NULL ORDER BY name";
    }
  }
}
