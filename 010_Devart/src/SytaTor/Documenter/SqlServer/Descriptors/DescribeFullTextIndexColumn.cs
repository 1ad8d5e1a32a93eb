using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace SytaTor.Documenter.SqlServer.Descriptors
{
  class DescribeFullTextIndexColumn : DeHelper
  {
    private readonly DbObjectType _objectType;

    public DescribeFullTextIndexColumn(DbObjectType objectType)
      : base(objectType | DbObjectType.Index, $"Fulltext Index Columns of {objectType}")
    {
      _objectType = objectType;
    }

    public override string GetDescribeQuery(string schemaName)
    {
      if (IsAzureSynapse)
        throw new NotSupportedException();

      return string.Format(Is2008AndHigher() ? TransformQueryRawSql(
@"SELECT
  SCHEMA_NAME(objects.schema_id) AS schema_name,
  objects.name AS parent_name,
  fullTextColumns.[name] AS column_name,
  index_columns.language_id AS language,
#if(is_2012)#
  index_columns.statistical_semantics,
#endif#
  columns.[name] AS type_column_name
FROM sys.fulltext_index_columns AS index_columns
JOIN sys.columns AS fullTextColumns
  ON index_columns.column_id = fullTextColumns.column_id AND index_columns.[object_id] = fullTextColumns.[object_id]
JOIN sys.objects AS objects
  ON fullTextColumns.[object_id] = objects.[object_id]
LEFT JOIN sys.columns AS columns
  ON columns.column_id = index_columns.type_column_id
  AND columns.[object_id] = fullTextColumns.[object_id]
JOIN sys.schemas AS schemas ON schemas.schema_id = objects.schema_id
WHERE
#if(is_backup)#
  RTRIM(objects.type) IN ({0})
#else#
  objects.type IN ({0})
#endif#
ORDER BY schemas.name, objects.name", Is2012Parameter(), IsBackupParameter()) :
@"SELECT
  USER_NAME(tbl.uid) AS schema_name,
  tbl.name AS parent_name,
  cols.name AS column_name,
  cols.[language],
  type_cols.name AS type_column_name
FROM sysindexes AS si
JOIN sysobjects AS tbl ON si.id = tbl.id
JOIN dbo.syscolumns AS cols
    ON COLUMNPROPERTY(si.id, cols.name, 'IsFulltextIndexed') <> 0 AND cols.id = si.id
LEFT JOIN dbo.syscolumns AS type_cols
    ON COLUMNPROPERTY(si.id, type_cols.name, 'IsTypeForFullTextBlob') <> 0 AND type_cols.id = si.id
WHERE
  INDEXPROPERTY(si.id, si.name, 'IsFulltextKey') <> 0
  AND tbl.type = {0}
ORDER BY schema_name, tbl.name", PreTransform(_objectType));
    }

    public override void Read(IDataReader reader)
    {
      var schemaName = reader.GetString(reader.GetOrdinal("schema_name"));
      var parentName = reader.GetString(reader.GetOrdinal("parent_name"));

      var indexName = parentName;
      var parentObjectModel = GetNestedIndexModel(indexName, parentName, schemaName);
      if (parentObjectModel == null)
        parentObjectModel = GetReusableIndexModel(indexName, schemaName);
      var parentModel = (SqlFullTextIndexModel) parentObjectModel;
      var columnName = reader.GetString(reader.GetOrdinal("column_name"));
      var typeColumnName = reader.IsDBNull(reader.GetOrdinal("type_column_name"))
        ? null
        : reader.GetString(reader.GetOrdinal("type_column_name"));
      var language = Convert.ToString(reader.GetValue(reader.GetOrdinal("language")));
      var statisticalSemantics = false;
      if (Is2012AndHigher())
        statisticalSemantics = reader.GetBoolean(reader.GetOrdinal("statistical_semantics"));

      var columnReference = GetReference(parentObjectModel, columnName,
        DbObjectType.Column, DbObjectReferenceType.TextColumnReference);
      IDbObjectReference typeColumnReference = null;
      if (!string.IsNullOrEmpty(typeColumnName))
        typeColumnReference = GetReference(parentObjectModel, typeColumnName,
          DbObjectType.Column, DbObjectReferenceType.TypeColumnReference);

      var columnDetails = new FullTextIndexColumnDetails(columnReference, typeColumnReference, language,
        statisticalSemantics);
      parentModel.ColumnsDetails.Add(columnDetails);
    }
  }
}
