using Devart.SytaTor;
using System;

namespace Devart.SytaTor.SourceControl.SqlServer.Readers {
	internal class TableIndexesReader : IndexesReaderBase {
		public TableIndexesReader()
			: base(DbObjectType.Table, "TableIndexesConstraints", true, true) {
		}

		public override string GetQuery(string catalogName) {
			if (!IsServerVersion2005AndFurther()) {
				throw new NotSupportedException();
			}

			return ApplyConditions(@"SELECT
    s.name AS schema_name
  , o.name AS parent_name
  , i.name
  , RTRIM(COALESCE(k.type, 'IX')) AS type
  , CAST(COALESCE(k.is_system_named, 0) AS bit) AS is_system_named
  , i.is_disabled
  , i.is_unique
  , i.is_unique_constraint
  , i.type AS index_type
  , i.is_padded
  , i.fill_factor
  , i.ignore_dup_key
#if(is_2014||is_azure)#
  , isnull(st.is_incremental, 0) AS is_statistic_incremental
#endif#
#if(is_2008||is_azure)#
  , isnull(st.no_recompute, 0) AS is_statistic_no_recompute
  , i.filter_definition
#else#
  , COALESCE(st.no_recompute, 0) AS is_statistic_no_recompute
#endif#
  , i.allow_row_locks
  , i.allow_page_locks
#if(!is_azure_synapse)#
  , CASE WHEN 'PS' = dps.type THEN dps.name ELSE '' END AS partition_scheme
  , CASE WHEN 'FG' = dps.type THEN dps.name ELSE '' END AS file_group
  , dps.is_default AS is_default_filegroup
#if(is_2008&&!is_azure)#
  , CASE WHEN 'FD' = dfs.type THEN dfs.name ELSE '' END AS filestream_filegroup
  , CASE WHEN 'PS' = dfs.type THEN dfs.name ELSE '' END AS filestream_partitionscheme
#endif#
#endif#
#if(!is_azure_synapse)#
  , COALESCE(xi2.name, '') AS parent_index
  , xi.secondary_type_desc
#if(is_2012SP1)#
  , xi.xml_index_type AS xml_index_type
#endif#
#endif#
#if(is_2012&&!is_azure)#
  , CAST(CASE WHEN fsd.parent_object_id IS NULL THEN 0 ELSE 1 END AS bit) AS is_system
#else#
  , null AS is_system
#endif#
#if(is_2014&&!is_azure_synapse)#
  , h.bucket_count
#endif#
FROM sys.indexes i
  JOIN sys.tables o ON i.object_id = o.object_id
  JOIN sys.schemas s ON o.schema_id = s.schema_id
  LEFT JOIN sys.key_constraints k ON k.parent_object_id = i.object_id AND k.unique_index_id = i.index_id
#if(is_2008||is_azure)#
  LEFT JOIN sys.stats st ON st.stats_id = i.index_id AND st.object_id = i.object_id
#else#
  LEFT JOIN (SELECT * FROM sys.stats WHERE no_recompute = 1) st ON st.name = i.name
#endif#
#if(!is_azure_synapse)#
  LEFT JOIN sys.xml_indexes xi ON xi.object_id = i.object_id AND xi.index_id = i.index_id
  LEFT JOIN sys.xml_indexes xi2 ON xi2.object_id = xi.object_id AND xi2.index_id = xi.using_xml_index_id
#if(is_2012SP1)#
  LEFT JOIN sys.selective_xml_index_paths x ON  x.object_id = xi.object_id AND x.index_id = xi.using_xml_index_id AND x.path_id = xi.path_id
#endif#
#if(is_2008&&!is_azure)#
  LEFT JOIN sys.data_spaces dfs ON dfs.data_space_id = o.filestream_data_space_id
#endif#
#if(!is_azure_synapse)#
  LEFT JOIN sys.data_spaces dps ON dps.data_space_id = i.data_space_id
#endif#
#if(is_2012)#
  LEFT JOIN sys.filetable_system_defined_objects fsd ON fsd.parent_object_id = k.parent_object_id AND fsd.object_id = k.object_id
#endif#
#if(is_2014)#
  LEFT JOIN sys.hash_indexes h ON h.object_id = i.object_id AND h.index_id = i.index_id
#endif#
#endif#
WHERE
  i.index_id > 0
  AND i.is_hypothetical = 0
#if(is_backup)#
  AND RTRIM(o.type) IN ('U', 'IT')
#else#
  AND o.type IN ('U', 'IT')
#endif#
ORDER BY s.name, parent_name, i.name", new[]
					   {
                           GetAzureCondition(), 
                           GetAzureSynapseCondition(), 
                           GetServer2008Condition(), 
                           GetServer2012SP1Condition(), 
                           GetBackupCondition(), 
                           GetServer2012Condition(), 
                           GetServer2014Condition(), 
                           GetAzureV12Condition()
					   });
		}
	}
}
