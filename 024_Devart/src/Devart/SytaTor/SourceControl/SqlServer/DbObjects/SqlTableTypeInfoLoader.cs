using System;
using Devart.SytaTor;

namespace Devart.SytaTor.SourceControl.SqlServer.DbObjects
{
  internal class SqlTableTypeInfoLoader : ColumnsLoaderBase
  {
    public SqlTableTypeInfoLoader()
      : base(DbObjectType.UserTableType)
    {
    }

    public override string GetQuery(string dbserver)
    {
      if (IsSql2008Compatible())
      {
        return PrepareQuery(@"SELECT
    schemas.name AS schema_name
  , o.name AS object_name
  , c.name AS column_name
  , c.precision AS type_precision
  , c.scale AS type_scale
  , CAST(CASE WHEN TYPE_NAME(c.system_type_id) IN ('nchar', 'nvarchar') AND c.max_length != -1 THEN c.max_length / 2 ELSE c.max_length END AS int) AS type_length
  , x.name AS xml_schema_collection
  , SCHEMA_NAME(x.schema_id) AS xml_schema_collection_schema
  , c.is_xml_document
  , c.is_filestream
  , c.is_nullable
  , c.is_rowguidcol
  , ISNULL(i.is_not_for_replication, 0) AS is_not_for_replication
  , c.is_identity
  , c.collation_name AS collation
  , ISNULL(TYPE_NAME(c.system_type_id), t.name) AS type_name
  , t.name AS user_type
  , s.name AS type_schema_name
  , CASE WHEN t.name = 'sysname' THEN 1 ELSE t.is_user_defined END AS is_user_defined
  , r.name AS rule_name
  , SCHEMA_NAME(r.schema_id) AS rule_schema_name
  , CASE WHEN dc.name IS NULL AND defaults.name IS NOT NULL THEN 1 ELSE 0 END AS is_bound_default
  , COALESCE(dc.name, defaults.name) AS default_name
  , SCHEMA_NAME(defaults.schema_id) AS default_schema_name
  , i.seed_value AS identity_seed
  , i.increment_value AS identity_increment
  , i.last_value AS current_identity_seed
  , c.is_computed
  , com.is_persisted
  , com.definition AS computed_text
  , ISNULL(ix.is_unique, 0) AS is_unique
  , ISNULL(ix.is_primary_key, 0) AS is_primary_key
  , c.is_sparse
  , c.is_column_set AS is_xml_column_set
#if(is_2016||is_2014&&is_azure)#
  , c.generated_always_type
#endif#
#if(is_2016)#
  , c.is_hidden
  , isnull(c.encryption_type, 0) AS encryption_type
  , c.encryption_algorithm_name
  , k.name encryption_key_name
  , mc.masking_function
#endif#
FROM sys.columns c
  INNER JOIN sys.table_types o ON o.type_table_object_id = c.object_id
  INNER JOIN sys.schemas schemas ON o.schema_id = schemas.schema_id
  LEFT JOIN sys.types t ON c.user_type_id = t.user_type_id
  LEFT JOIN sys.xml_schema_collections x ON c.xml_collection_id = x.xml_collection_id
  LEFT JOIN sys.objects r ON r.object_id = c.rule_object_id
  LEFT JOIN sys.default_constraints dc ON c.default_object_id = dc.object_id AND c.column_id = dc.parent_column_id
  LEFT JOIN sys.objects AS defaults ON c.default_object_id = defaults.object_id AND defaults.parent_object_id = 0
  LEFT JOIN sys.computed_columns com ON com.column_id = c.column_id AND com.object_id = c.object_id
  LEFT JOIN sys.schemas s ON t.schema_id = s.schema_id
  LEFT JOIN sys.identity_columns i ON i.object_id = c.object_id AND i.column_id = c.column_id
#if(is_2016)#
  LEFT JOIN sys.column_encryption_keys k ON k.column_encryption_key_id = c.column_encryption_key_id
  LEFT JOIN sys.masked_columns mc ON c.object_id = mc.object_id and c.column_id = mc.column_id
#endif#
  LEFT JOIN (
    SELECT
        ic.object_id
      , ic.column_id
      , COUNT(i.is_unique) AS is_unique
      , MAX(CAST(i.is_primary_key AS int)) AS is_primary_key
    FROM (SELECT * FROM sys.indexes WHERE is_unique = 1 AND index_id > 0 AND is_hypothetical = 0) i
      INNER JOIN sys.index_columns ic ON i.object_id = ic.object_id AND i.index_id = ic.index_id
    GROUP BY ic.object_id, ic.column_id
  ) ix ON ix.object_id = c.object_id AND ix.column_id = c.column_id
ORDER BY schemas.name, o.name, c.column_id", new[] { Sql2016Condition(), Sql2014Condition(), AzureCondition() });
      }

      throw new NotSupportedException();
    }
  }
}
