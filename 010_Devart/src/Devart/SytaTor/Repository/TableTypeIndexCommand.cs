/*
 * Builds the query for indexes and key constraints on the hidden tables behind user-defined table
 * types, for SQL Server 2008 and later. Rows are read by the IndexCommand base, which is created
 * for the UserTableType kind. Optional columns depend on the template's is_2012, is_azure and
 * is_2014 sections.
 */
using System;
using Devart.SytaTor;
namespace Devart.SytaTor.Repository
{
  internal class TableTypeIndexCommand : IndexCommand
  {
    public TableTypeIndexCommand()
: base(DbObjectType.UserTableType, "Table Type Index Constraints", false, false)    {
    }
    public override string GetQuery(string serverVersion)
    {
      // Servers before 2008 get NotSupportedException.
      if (!this.IsSqlServer2008OrLater())
        throw new NotSupportedException();
      // index_id > 0 leaves out heaps and is_hypothetical = 0 drops hypothetical indexes. An index
      // without a key constraint reports type 'IX' and is_system_named 0. A missing stats row
      // gives is_statistic_no_recompute 0. bucket_count comes from the hash-index join only in
      // is_2014 text. The schema, object and parent restriction fragments are passed along with
      // the template.
      return this.mod_sql("SELECT\r\n    s.name AS schema_name\r\n  , t.name AS parent_name\r\n  , i.name\r\n  , RTRIM(COALESCE(k.type, 'IX')) AS type\r\n  , CAST(COALESCE(k.is_system_named, 0) AS bit) AS is_system_named\r\n  , i.is_disabled\r\n  , i.is_unique\r\n  , i.is_unique_constraint\r\n  , i.type AS index_type\r\n  , i.is_padded\r\n  , i.fill_factor\r\n  , i.ignore_dup_key\r\n  , isnull(st.no_recompute, 0) AS is_statistic_no_recompute\r\n  , i.filter_definition\r\n  , i.allow_row_locks\r\n  , i.allow_page_locks\r\n#if(is_2012&&!is_azure)#\r\n  , CAST(CASE WHEN fsd.parent_object_id IS NULL THEN 0 ELSE 1 END AS bit) AS is_system\r\n#else#\r\n  , null AS is_system\r\n#endif#\r\n#if(is_2014)#\r\n  , h.bucket_count\r\n#endif#\r\nFROM sys.indexes i WITH (NOLOCK)\r\n#if(is_2014)#\r\n  LEFT JOIN sys.hash_indexes h WITH (NOLOCK) ON  i.object_id = h.object_id AND h.index_id = i.index_id\r\n#endif#\r\n  INNER JOIN sys.table_types AS t WITH(NOLOCK) ON i.object_id = t.type_table_object_id\r\n  INNER JOIN sys.objects o WITH (NOLOCK) ON o.object_id = t.type_table_object_id\r\n  INNER JOIN sys.schemas s WITH (NOLOCK) ON t.schema_id = s.schema_id\r\n  LEFT JOIN sys.key_constraints k WITH (NOLOCK) ON k.parent_object_id = i.object_id AND k.unique_index_id = i.index_id\r\n  LEFT JOIN sys.stats st WITH (NOLOCK) ON st.stats_id = i.index_id AND st.object_id = i.object_id\r\n#if(is_2012&&!is_azure)#\r\n  LEFT JOIN sys.filetable_system_defined_objects fsd WITH (NOLOCK) ON fsd.parent_object_id = k.parent_object_id AND fsd.object_id = k.object_id\r\n#endif#\r\nWHERE\r\n  i.index_id > 0 AND i.is_hypothetical = 0\r\nORDER BY\r\n  schema_name, parent_name, i.name", this.SchemaRestrictionToSql(), this.ObjectRestrictionToSql(), this.ParentObjectRestrictionToSql());
    }
  }

}
