/*
 * Reads the sensitivity classification of each column as a SensitivityClassification object keyed
 * by column name under a Table parent, with schema_name and object_name as its schema and parent
 * fields.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the sensitivity classifications of the columns.
  /// </summary>
  internal class SensitivityClassificationReader : CatalogObjectReader
  {
    public SensitivityClassificationReader()
      : base("SensitivityClassifications", DbObjectType.SensitivityClassification)
    {
      this.NameField = "name";
      this.SchemaField = "schema_name";
      this.ParentType = DbObjectType.Table;
      this.ParentField = "object_name";
    }

    public override string GetQuery(string database)
    {
      // major_id joins the owning object, and major_id with minor_id joins the column, so a row
      // with major_id 5 and minor_id 2 pairs with column_id 2 of object 5. Label and
      // information_type are cast to nvarchar(128).
      return "SELECT SCHEMA_NAME(o.schema_id) AS schema_name, o.name AS object_name, col.name, CAST(c.label AS nvarchar(128)) AS label, CAST(c.information_type AS nvarchar(128)) AS information_type FROM sys.sensitivity_classifications AS c INNER JOIN sys.objects AS o ON o.object_id = c.major_id INNER JOIN sys.columns AS col ON col.object_id = c.major_id AND col.column_id = c.minor_id ORDER BY schema_name, object_name, col.name";
    }
  }
}
