/*
 * Reads each distinct information type in use as a top-level object. DISTINCT turns the many
 * classifications that share a type into a single row, and classifications with no information
 * type are left out.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the information types in use.
  /// </summary>
  internal class InformationTypeReader : CatalogObjectReader
  {
    public InformationTypeReader()
      : base("InformationTypes", DbObjectType.SensitivityClassification)
    {
      this.NameField = "name";
    }

    public override string GetQuery(string database)
    {
      return "SELECT DISTINCT CAST(c.information_type AS nvarchar(128)) AS name FROM sys.sensitivity_classifications AS c WHERE c.information_type IS NOT NULL ORDER BY name";
    }
  }
}
