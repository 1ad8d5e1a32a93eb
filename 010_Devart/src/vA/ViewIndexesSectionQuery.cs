/*
 * Loads the indexes defined on views and hands each row to the shared section machinery. GetQuery
 * picks one of two SQL texts. When M5() is false it queries the dbo.sysobjects, sysusers,
 * sysindexes and sysfilegroups tables and decodes index options from status bit masks. Otherwise
 * it passes a catalog-view template with #if(...)# markers to FY, together with the pairs from
 * PAK() and BAH(). Read takes one result row at a time, builds the index model through kVi and
 * files it under its schema and view through cVD.
 */
using System.Collections.Generic;
using System.Data;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor;

namespace vA
{
    internal class ViewIndexesSectionQuery : LU
    {
        // Methods
        public ViewIndexesSectionQuery() : base(Devart.SytaTor.DbObjectType.View, "Views Indexes", true, true)
        {
        }

        public override string GetQuery(string name)
        {
            if (!M5())
            {
                // The indid range drops indid 0 (heap) and 255 (text/image data), and
                // INDEXPROPERTY drops statistics and hypothetical indexes. An index counts as a
                // unique constraint only when a PK or UQ object with the same name belongs to the
                // same parent. With no match, COALESCE turns the missing id into 0, so the flag is
                // 0. is_clustered is true only for indid 1, and each other option is a bit test on
                // i.status cast to bit.
                return "SELECT\r\n  stbl.name AS schema_name,\r\n  i.name AS name,\r\n  views.id AS object_id,\r\n  i.indid AS index_id,\r\n  i.id AS parent_object_id,\r\n  views.name AS parent_name,\r\n  views.xtype AS type,\r\n  CASE WHEN COALESCE(s_obj.id, 0) = 0 THEN 0 ELSE 1 END AS is_unique_constraint,\r\n  CAST(COALESCE(i.status & 2, 0) AS bit) AS is_unique,\r\n  CAST((CASE WHEN i.indid = 1 THEN 1 ELSE 0 END) AS bit) AS is_clustered,\r\n  i.OrigFillFactor AS fill_factor,\r\n  fgi.groupname AS file_group,\r\n  CAST(fgi.status & 16 AS bit) AS is_default_filegroup,\r\n  null AS is_not_for_replication,\r\n  CAST(COALESCE(s_obj.status & 4, 0) AS bit) AS is_system_named,\r\n  CAST(CASE WHEN (i.status & 16777216) <> 0 THEN 1 ELSE 0 END AS bit) AS is_statistic_no_recompute,\r\n  CAST(CASE WHEN (i.status & 256) <> 0 THEN 1 ELSE 0 END AS bit) AS is_padded,\r\n  CAST(CASE WHEN 0 != (i.status & 1) THEN 1 ELSE 0 END AS bit) AS is_ignore_dup_key,\r\n  CAST(CASE WHEN (i.status & 32768) <> 0 THEN 1 ELSE 0 END AS bit) AS is_drop_existing\r\nFROM\r\n  dbo.sysobjects AS views WITH(NOLOCK)\r\nINNER JOIN\r\n  dbo.sysusers AS stbl WITH(NOLOCK)\r\n  ON stbl.uid = views.uid\r\nINNER JOIN\r\n  dbo.sysindexes AS i WITH(NOLOCK) ON (i.indid > 0 AND i.indid < 255)\r\n  AND i.id = views.id\r\n  AND INDEXPROPERTY(i.id,i.name,N'IsStatistics') != 1\r\n  AND INDEXPROPERTY(i.id,i.name,N'IsHypothetical') != 1\r\nLEFT OUTER JOIN\r\n  dbo.sysfilegroups AS fgi WITH(NOLOCK)\r\n  ON fgi.groupid = i.groupid\r\nLEFT OUTER JOIN\r\n  dbo.sysobjects AS s_obj WITH(NOLOCK)\r\n  ON s_obj.parent_obj = i.id\r\n  AND s_obj.name = i.name\r\n  AND s_obj.xtype IN ('PK', 'UQ')\r\nWHERE RTRIM(views.type) IN ('V') AND views.status > 0\r\nORDER BY\r\n  schema_name,\r\n  parent_name,\r\n  name";
            }
            // is_statistic_no_recompute uses sys.stats.no_recompute when it is non-zero. Otherwise
            // it takes the no_recompute of an internal-table ('IT') index with the same name. The
            // marked blocks put filter_definition under is_2008 or is_azure and the data-space
            // columns under non-Azure, with the filestream columns further under is_2008. Rows are
            // sorted by schema, view and index name, the same as the other text.
            return this.FY("SELECT\r\n    SCHEMA_NAME(v.schema_id) AS schema_name\r\n  , v.name AS parent_name\r\n  , i.name AS name\r\n  , RTRIM(k.type) AS type\r\n  , CAST(COALESCE(k.is_system_named, 0) AS bit) AS is_system_named\r\n  , i.is_disabled\r\n  , i.is_unique\r\n  , i.is_unique_constraint\r\n  , i.is_padded\r\n  , i.fill_factor\r\n  , i.ignore_dup_key\r\n  , CASE WHEN isnull(s.no_recompute, 0) = 0 THEN ito.no_recompute ELSE s.no_recompute END AS is_statistic_no_recompute\r\n  , i.allow_row_locks\r\n  , i.allow_page_locks\r\n  , i.type AS index_type\r\n#if(is_2008||is_azure)#\r\n  , i.filter_definition\r\n#endif#\r\n#if(!is_azure)#\r\n  , CASE WHEN 'PS' = dps.type THEN dps.name ELSE '' END AS partition_scheme\r\n  , CASE WHEN 'FG' = dps.type THEN dps.name ELSE '' END AS file_group\r\n  , dps.is_default AS is_default_filegroup\r\n#if(is_2008)#\r\n  , CASE WHEN 'FD' = dfs.type THEN dfs.name ELSE '' END AS filestream_filegroup\r\n  , CASE WHEN 'PS' = dfs.type THEN dfs.name ELSE '' END AS filestream_partitionscheme\r\n#endif#\r\n#endif#\r\nFROM (SELECT * FROM sys.objects WITH (NOLOCK) WHERE is_ms_shipped = 0 AND RTRIM(type) = 'V') v\r\nJOIN sys.indexes i WITH (NOLOCK) ON i.index_id > 0 AND i.is_hypothetical = 0 AND i.object_id = v.object_id\r\n#if(is_2008)#\r\nLEFT JOIN sys.tables t WITH (NOLOCK) ON t.object_id = i.object_id\r\n#else#\r\nLEFT JOIN sys.objects t WITH (NOLOCK) ON t.object_id = i.object_id AND RTRIM(t.type) = 'U'\r\n#endif#\r\nLEFT JOIN sys.stats s WITH (NOLOCK) ON s.stats_id = i.index_id AND s.object_id = i.object_id\r\nLEFT JOIN sys.key_constraints k WITH (NOLOCK) ON k.parent_object_id = i.object_id AND k.unique_index_id = i.index_id\r\n#if(!is_azure)#\r\n#if(is_2008)#\r\nLEFT JOIN sys.data_spaces dfs WITH (NOLOCK) ON dfs.data_space_id = t.filestream_data_space_id\r\n#endif#\r\nLEFT JOIN sys.data_spaces dps WITH (NOLOCK) ON dps.data_space_id = i.data_space_id\r\n#endif#\r\nLEFT JOIN (\r\n  SELECT\r\n      o.parent_object_id\r\n    , s.no_recompute\r\n    , i.name\r\n  FROM sys.indexes i WITH (NOLOCK)\r\n  JOIN sys.objects o WITH (NOLOCK) ON i.object_id = o.object_id\r\n  JOIN sys.stats s WITH (NOLOCK) ON s.object_id = o.object_id AND s.stats_id = i.index_id\r\n  WHERE o.type = 'IT'\r\n) ito ON ito.parent_object_id = t.object_id AND ito.name = i.name\r\nWHERE i.index_id > 0 AND i.is_hypothetical = 0\r\nORDER BY\r\n  schema_name,\r\n  parent_name,\r\n  i.name", new KeyValuePair<string, object>[] { PAK(), BAH() });
        }

        public override void Read(IDataReader reader)
        {
            // Both query texts alias these two columns the same way, so these reads work on either
            // path; every other column is left to kVi.
            string schemaName = reader.GetString(reader.GetOrdinal("schema_name"));
            string parentName = reader.GetString(reader.GetOrdinal("parent_name"));
            Devart.SytaTor.DbObjectModels.SqlServer.SqlRelationalIndexModel indexModel = this.kVi(reader);
            cVD(indexModel, schemaName, parentName);
        }
    }
}
