/*
 * Builds the catalog query that lists the columns of user-defined table types, one row per column.
 * Each row carries the column's type, length, nullability, identity, default, rule, computed
 * expression, index and XML schema details. The template is passed with this.RestrictToSql() to
 * mod_sql, and GetQuery returns what mod_sql gives back. The #if(is_2016)# blocks mark the parts
 * meant for newer servers.
 */
using System;
using Devart.SytaTor;
namespace Devart.SytaTor.Repository
{
  /// <summary>
  /// The query inner-joins sys.columns to sys.table_types through type_table_object_id, so only
  /// columns that belong to table types are returned.
  /// </summary>
  internal class ColumnMetadataCommand : DbColumnDescriptor
  {
    /// <summary>
    /// The base is given UserTableType, the object kind these column rows belong to.
    /// </summary>
    public ColumnMetadataCommand()
: base(DbObjectType.UserTableType)    {
    }
    /// <summary>
    /// Rows are ordered by schema, type name and column_id, so each type's columns arrive together
    /// in declaration order. type_name uses the system type name and falls back to the user type's
    /// own name, and sysname is reported as user defined. A column-level default constraint wins
    /// over a bound default object, so is_bound_default is 1 only when there is no constraint but a
    /// standalone default exists. is_unique and is_primary_key are counts, not flags: a column in
    /// two unique indexes gives 2. is_not_for_replication is 0 for columns without identity.
    /// </summary>
    public override string GetQuery(string serverVersion)
    {
      // Table types first appear in SQL Server 2008, so older servers are refused rather than sent
      // a query they cannot run.
      if (!this.IsSqlServer2008OrLater())
        throw new NotSupportedException();
      // nchar and nvarchar store two bytes per character, so max_length is halved to give
      // characters: an nvarchar(50) reports 100 and becomes 50. The value -1 means max and is kept
      // as is. The index subquery counts unique, non-hypothetical indexes per column, and ISNULL
      // turns a column with no such index into 0. The encryption and temporal columns are added
      // only on 2016 and later.
      return this.mod_sql("SELECT\r\n    schemas.name AS schema_name\r\n  , o.name AS object_name\r\n  , c.name AS column_name\r\n  , c.precision AS type_precision\r\n  , c.scale AS type_scale\r\n  , CAST(CASE WHEN TYPE_NAME(c.system_type_id) IN ('nchar', 'nvarchar') AND c.max_length != -1 THEN c.max_length / 2 ELSE c.max_length END AS int) AS type_length\r\n  , x.name AS xml_schema_collection\r\n  , SCHEMA_NAME(x.schema_id) AS xml_schema_collection_schema\r\n  , c.is_xml_document\r\n  , c.is_filestream\r\n  , c.is_nullable\r\n  , c.is_rowguidcol\r\n  , ISNULL(i.is_not_for_replication, 0) AS is_not_for_replication\r\n  , c.is_identity\r\n  , c.collation_name AS collation\r\n  , ISNULL(TYPE_NAME(c.system_type_id), t.name) AS type_name\r\n  , t.name AS user_type\r\n  , s.name AS type_schema_name\r\n  , CASE WHEN t.name = 'sysname' THEN 1 ELSE t.is_user_defined END AS is_user_defined\r\n  , r.name AS rule_name\r\n  , SCHEMA_NAME(r.schema_id) AS rule_schema_name\r\n  , CASE WHEN dc.name IS NULL AND defaults.name IS NOT NULL THEN 1 ELSE 0 END AS is_bound_default\r\n  , COALESCE(dc.name, defaults.name) AS default_name\r\n  , SCHEMA_NAME(defaults.schema_id) AS default_schema_name\r\n  , i.seed_value AS identity_seed\r\n  , i.increment_value AS identity_increment\r\n  , i.last_value AS current_identity_seed\r\n  , c.is_computed\r\n  , com.is_persisted\r\n  , com.definition AS computed_text\r\n  , ISNULL(ix.is_unique, 0) AS is_unique\r\n  , ISNULL(ix.is_primary_key, 0) AS is_primary_key\r\n  , c.is_sparse\r\n  , c.is_column_set AS is_xml_column_set\r\n#if(is_2016)#\r\n  , c.generated_always_type\r\n  , ISNULL(c.encryption_type, 0) AS encryption_type\r\n  , cek.name AS CEK\r\n  , c.encryption_algorithm_name\r\n#endif#\r\nFROM sys.columns c WITH (NOLOCK)\r\n  INNER JOIN sys.table_types o WITH (NOLOCK) ON o.type_table_object_id = c.object_id\r\n  INNER JOIN sys.schemas schemas WITH (NOLOCK) ON o.schema_id = schemas.schema_id\r\n  LEFT JOIN sys.types t WITH (NOLOCK) ON c.user_type_id = t.user_type_id\r\n  LEFT JOIN sys.xml_schema_collections x WITH (NOLOCK) ON c.xml_collection_id = x.xml_collection_id\r\n  LEFT JOIN sys.objects r WITH (NOLOCK) ON r.object_id = c.rule_object_id\r\n  LEFT JOIN sys.default_constraints dc WITH (NOLOCK) ON c.default_object_id = dc.object_id AND c.column_id = dc.parent_column_id\r\n  LEFT JOIN sys.objects AS defaults WITH (NOLOCK) ON c.default_object_id = defaults.object_id AND defaults.parent_object_id = 0\r\n  LEFT JOIN sys.computed_columns com WITH (NOLOCK) ON com.column_id = c.column_id AND com.object_id = c.object_id\r\n  LEFT JOIN sys.schemas s WITH (NOLOCK) ON t.schema_id = s.schema_id\r\n  LEFT JOIN sys.identity_columns i WITH (NOLOCK) ON i.object_id = c.object_id AND i.column_id = c.column_id\r\n#if(is_2016)#\r\n  LEFT JOIN sys.column_encryption_keys cek WITH (NOLOCK) ON cek.column_encryption_key_id = c.column_encryption_key_id\r\n#endif#\r\n  LEFT JOIN (\r\n    SELECT\r\n        ic.object_id\r\n      , ic.column_id\r\n      , COUNT(i.is_unique) AS is_unique\r\n      , COUNT(CASE WHEN i.is_primary_key = 1 THEN 1 ELSE NULL END) AS is_primary_key\r\n    FROM (SELECT * FROM sys.indexes WITH (NOLOCK) WHERE is_unique = 1 AND index_id > 0 AND is_hypothetical = 0) i\r\n      INNER JOIN sys.index_columns ic WITH (NOLOCK) ON i.object_id = ic.object_id AND i.index_id = ic.index_id\r\n    GROUP BY ic.object_id, ic.column_id\r\n  ) ix ON ix.object_id = c.object_id AND ix.column_id = c.column_id\r\nORDER BY schemas.name, o.name, c.column_id", this.RestrictToSql());
    }
  }

}
