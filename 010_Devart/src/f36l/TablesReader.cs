using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.StringTemplate;
using Devart.Shell;
using System;
using System.Collections.Generic;
using System.Data;
namespace f36l
{
    internal class TablesReader : td4f
    {
        public TablesReader()
            : base("Tables")
        {
        }

        public override string GetQuery(string condition)
        {
            if(IsAzureSynapse || IsFabricWarehouse)
            {
                Dictionary<string, object> args = new Dictionary<string, object>
                {
                    { "is_MemoryOptimizedSupported", Config.IsPropertySupported("SupportsMemoryOptimizedData") },
                    { "is_TemporalTableSupported", Config.IsPropertySupported("SupportsTemporalTables") },
                };
                args.Add(AzureSynapseServerlessParameter.Key, AzureSynapseServerlessParameter.Value);
                args.Add(FabricWarehouseParameter.Key, FabricWarehouseParameter.Value);
                args.Add(AzureSynapseAnalyticsParameter.Key, AzureSynapseAnalyticsParameter.Value);
                return ServiceManager.Container.Resolve<IStringTemplate>().Format(@"SELECT
  o.name AS table_name
  , s.name AS schema_name
  , o.create_date
  , o.modify_date
#if(is_MemoryOptimizedSupported)#
  , o.is_memory_optimized AS is_memory_optimized
#endif#
  , o.durability AS [durability]
  , isnull(dp.name, '') AS principal_name
  , p.data_compression_desc as data_compression
#if(!is_azure_synapse_serverless && !is_fabric_warehouse)#
  , st.row_count AS row_count
#endif#
#if(is_TemporalTableSupported)#
  , o.temporal_type
  , CASE WHEN o.temporal_type = 2 THEN 1 ELSE 0 END AS is_system_versioning
  , history_tables.history_schema AS history_table_schema
  , history_tables.history_name AS history_table_name
#endif#
FROM sys.tables o
JOIN sys.schemas s ON o.schema_id = s.schema_id
LEFT JOIN sys.partitions p ON o.object_id = p.object_id AND p.index_id in (0, 1) AND p.partition_number = 1
LEFT JOIN sys.database_principals dp ON dp.principal_id = o.principal_id
#if(is_TemporalTableSupported)#
LEFT JOIN
  (SELECT
    ht.object_id
  , ht.name history_name
  , sc.name history_schema
  FROM
    sys.tables ht
    JOIN sys.schemas sc ON ht.schema_id = sc.schema_id
  WHERE
    ht.type = 'U'
    AND ht.is_ms_shipped = 0
    AND ht.[schema_id] = sc.[schema_id]
  ) history_tables ON o.[history_table_id] = history_tables.object_id
#endif#
#if(!is_azure_synapse_serverless && !is_fabric_warehouse)#
  LEFT JOIN (
    select object_id, sum(row_count) as row_count 
    from #if(is_azure_synapse_analytics)# sys.dm_pdw_nodes_db_partition_stats #else# sys.dm_db_partition_stats #endif# 
    where index_id < 2 group by object_id
  ) st ON  st.object_id = o.object_id
#endif#
ORDER BY
  schema_name,
  table_name",
                args, '#', '#');
            }

            if (!Config.IsPropertySupported("SupportsTemporalTables") && !IsAzure)
            {
                if (!Config.IsPropertySupported("SupportsMemoryOptimizedData"))
                {
                    if (!SupportFileTables)
                    {
                        if (!SupportsPageCompression)
                        {
                            if (!SupportsFilestreamFilegroup)
                            {
                                return @"SELECT 
  result_objects.name AS table_name, 
  USER_NAME(result_objects.uid) AS schema_name,
  result_objects.crdate AS create_date,
  result_objects.refdate AS modify_date,
  f.groupname AS filegroup,
  COALESCE(CAST(f.status & 16 AS bit), 0) filegroup_default,
  tf.groupname AS text_filegroup,
  COALESCE(CAST(tf.status & 16 AS bit), 0) AS text_filegroup_default
FROM
  dbo.sysobjects AS result_objects
  LEFT JOIN dbo.sysindexes AS i ON i.id = result_objects.id AND i.indid < 2
  LEFT JOIN dbo.sysfilegroups AS f ON i.groupid = f.groupid
LEFT JOIN (
  SELECT
    i.id,
    f.groupname,
    f.status
  FROM
    dbo.sysfilegroups AS f
    INNER JOIN dbo.sysindexes AS i ON i.groupid = f.groupid
  WHERE i.indid = 255
) AS tf
  ON result_objects.id = tf.id
WHERE result_objects.type = 'U'
ORDER BY
  schema_name,
  table_name";
                            }
                            
                            return @"SELECT
  o.name AS table_name
  , s.name AS schema_name
  , o.create_date
  , o.modify_date
  , isnull(ti.name, '') AS text_filegroup
  , isnull(ti.is_default, 1) AS text_filegroup_default
  , CASE WHEN dsix.type = 'FG' THEN dsix.name ELSE '' END AS filegroup
  , CASE WHEN dsix.type = 'FG' THEN dsix.is_default ELSE 0 END AS filegroup_default
  , CASE WHEN dsix.type = 'PS' THEN dsix.name ELSE '' END AS partition_scheme
  , isnull(c.name, '') AS partition_column
  , isnull(fg.name, '') AS filestream_filegroup
  , isnull(fps.name, '') AS filestream_partition_scheme
  , isnull(fg.is_default, 1) AS filestream_filegroup_default
  , isnull(dp.name, '') AS principal_name
  , st.row_count AS row_count
FROM sys.tables o
JOIN sys.schemas s ON o.schema_id = s.schema_id
LEFT JOIN sys.database_principals dp ON dp.principal_id = o.principal_id
LEFT JOIN sys.filegroups fg ON o.filestream_data_space_id = fg.data_space_id
LEFT JOIN sys.filegroups ti ON o.lob_data_space_id = ti.data_space_id
LEFT JOIN sys.partition_schemes fps ON o.filestream_data_space_id = fps.data_space_id
JOIN sys.indexes i ON i.object_id = o.object_id AND i.index_id IN (0, 1)
LEFT JOIN sys.data_spaces dsix ON dsix.data_space_id = i.data_space_id
LEFT JOIN sys.index_columns ic ON ic.partition_ordinal > 0
  AND ic.index_id = i.index_id
  AND ic.object_id = o.object_id
LEFT JOIN sys.columns c ON c.object_id = ic.object_id AND c.column_id = ic.column_id
LEFT JOIN (select object_id, sum(row_count) as row_count from sys.dm_db_partition_stats where index_id < 2 group by object_id) st ON  st.object_id = o.object_id
ORDER BY
  schema_name,
  table_name";
                        }

                        return @"SELECT
  o.name AS table_name
  , s.name AS schema_name
  , o.create_date
  , o.modify_date
  , isnull(ti.name, '') AS text_filegroup
  , isnull(ti.is_default, 1) AS text_filegroup_default
  , CASE WHEN dsix.type = 'FG' THEN dsix.name ELSE '' END AS filegroup
  , CASE WHEN dsix.type = 'FG' THEN dsix.is_default ELSE 0 END AS filegroup_default
  , CASE WHEN dsix.type = 'PS' THEN dsix.name ELSE '' END AS partition_scheme
  , isnull(c.name, '') AS partition_column
  , isnull(fg.name, '') AS filestream_filegroup
  , isnull(fps.name, '') AS filestream_partition_scheme
  , isnull(fg.is_default, 1) AS filestream_filegroup_default
  , isnull(dp.name, '') AS principal_name 
  , p.data_compression_desc as data_compression
  , st.row_count AS row_count
FROM sys.tables o
JOIN sys.schemas s ON o.schema_id = s.schema_id
LEFT JOIN sys.database_principals dp ON dp.principal_id = o.principal_id
LEFT JOIN sys.filegroups fg ON o.filestream_data_space_id = fg.data_space_id
LEFT JOIN sys.filegroups ti ON o.lob_data_space_id = ti.data_space_id
LEFT JOIN sys.partition_schemes fps ON o.filestream_data_space_id = fps.data_space_id
LEFT JOIN sys.partitions p ON o.object_id = p.object_id AND p.index_id in (0, 1) AND p.partition_number = 1
JOIN sys.indexes i ON i.object_id = o.object_id AND i.index_id IN (0, 1)
LEFT JOIN sys.data_spaces dsix ON dsix.data_space_id = i.data_space_id
LEFT JOIN sys.index_columns ic ON ic.partition_ordinal > 0
  AND ic.index_id = i.index_id
  AND ic.object_id = o.object_id
LEFT JOIN sys.columns c ON c.object_id = ic.object_id AND c.column_id = ic.column_id
LEFT JOIN (select object_id, sum(row_count) as row_count from sys.dm_db_partition_stats where index_id < 2 group by object_id) st ON  st.object_id = o.object_id
ORDER BY
  schema_name,
  table_name";
                    }

                    return @"SELECT
  o.name AS table_name
  , s.name AS schema_name
  , o.create_date
  , o.modify_date
  , isnull(dp.name, '') AS principal_name
  , f.directory_name 
  , f.filename_collation_name AS filename_collation
  , f.is_enabled 
  , isnull(ti.name, '') AS text_filegroup 
  , isnull(ti.is_default, 1) AS text_filegroup_default 
  , CASE WHEN dsix.type = 'FG' THEN dsix.name ELSE '' END AS filegroup
  , CASE WHEN dsix.type = 'FG' THEN dsix.is_default ELSE 0 END AS filegroup_default
  , CASE WHEN dsix.type = 'PS' THEN dsix.name ELSE '' END AS partition_scheme
  , isnull(c.name, '') AS partition_column
  , isnull(fg.name, '') AS filestream_filegroup
  , isnull(fps.name, '') AS filestream_partition_scheme
  , isnull(fg.is_default, 1) AS filestream_filegroup_default
  , p.data_compression_desc as data_compression
  , st.row_count AS row_count
FROM sys.tables o
JOIN sys.schemas s ON o.schema_id = s.schema_id
JOIN sys.indexes i ON i.object_id = o.object_id AND i.index_id IN (0, 1)
LEFT JOIN sys.index_columns ic ON ic.partition_ordinal > 0
  AND ic.index_id = i.index_id
  AND ic.object_id = o.object_id
LEFT JOIN sys.columns c ON c.object_id = ic.object_id AND c.column_id = ic.column_id
LEFT JOIN sys.database_principals dp ON dp.principal_id = o.principal_id
LEFT JOIN sys.filegroups fg ON o.filestream_data_space_id = fg.data_space_id
LEFT JOIN sys.filegroups ti ON o.lob_data_space_id = ti.data_space_id
LEFT JOIN sys.partition_schemes fps ON o.filestream_data_space_id = fps.data_space_id
LEFT JOIN sys.partitions p ON o.object_id = p.object_id AND p.index_id in (0, 1) AND p.partition_number = 1
LEFT JOIN sys.data_spaces dsix ON dsix.data_space_id = i.data_space_id
LEFT JOIN sys.filetables f ON f.object_id = o.object_id
LEFT JOIN (select object_id, sum(row_count) as row_count from sys.dm_db_partition_stats where index_id < 2 group by object_id) st ON  st.object_id = o.object_id
ORDER BY
  schema_name,
  table_name";
                }

                return @"SELECT
  o.name AS table_name
  , s.name AS schema_name
  , f.filename_collation_name AS filename_collation
  , f.is_enabled 
  , f.directory_name 
  , o.create_date
  , o.modify_date
  , o.is_memory_optimized AS is_memory_optimized
  , o.durability AS [durability]
  , isnull(ti.name, '') AS text_filegroup 
  , isnull(ti.is_default, 1) AS text_filegroup_default 
  , CASE WHEN dsix.dsix_type = 'FG' THEN dsix.dsix_name ELSE '' END AS filegroup 
  , CASE WHEN dsix.dsix_type = 'FG' THEN dsix.dsix_is_default ELSE '' END AS filegroup_default
  , CASE WHEN dsix.dsix_type = 'PS' THEN dsix.dsix_name ELSE '' END AS partition_scheme
  , isnull(dsix.c_name, '') AS partition_column
  , isnull(fg.name, '') AS filestream_filegroup 
  , isnull(fps.name, '') AS filestream_partition_scheme 
  , isnull(fg.is_default, 1) AS filestream_filegroup_default
  , isnull(dp.name, '') AS principal_name
  , p.data_compression_desc as data_compression
  , st.row_count AS row_count
FROM sys.tables o
JOIN sys.schemas s ON o.schema_id = s.schema_id
LEFT JOIN sys.database_principals dp ON dp.principal_id = o.principal_id
LEFT JOIN sys.filegroups fg ON o.filestream_data_space_id = fg.data_space_id
LEFT JOIN sys.filegroups ti ON o.lob_data_space_id = ti.data_space_id
LEFT JOIN sys.partition_schemes fps ON o.filestream_data_space_id = fps.data_space_id
LEFT JOIN sys.partitions p ON o.object_id = p.object_id AND p.index_id in (0, 1) AND p.partition_number = 1
JOIN
  (SELECT
    0 for_memory_optimized,
    i.object_id,
    i.index_id index_id,
    dsix.type dsix_type,
    dsix.name dsix_name,
    dsix.is_default dsix_is_default,
    c.name AS c_name
  FROM (SELECT * FROM sys.indexes WHERE index_id IN (0,1)) i
  LEFT JOIN sys.data_spaces dsix ON dsix.data_space_id = i.data_space_id
  LEFT JOIN sys.index_columns ic ON ic.partition_ordinal > 0
    AND ic.index_id = i.index_id
    AND ic.object_id = i.object_id
  LEFT JOIN sys.columns c ON c.object_id = ic.object_id AND c.column_id = ic.column_id
  UNION SELECT TOP 1 1,0,0,'','',0,''
  ) dsix
  ON (dsix.object_id = o.object_id AND o.is_memory_optimized = 0 AND dsix.for_memory_optimized = 0) OR
    (o.is_memory_optimized = 1 AND dsix.for_memory_optimized = 1)
LEFT JOIN sys.filetables f ON f.object_id = o.object_id
LEFT JOIN (select object_id, sum(row_count) as row_count from sys.dm_db_partition_stats where index_id < 2 group by object_id) st ON  st.object_id = o.object_id
ORDER BY
  schema_name,
  table_name";
            }

            return @"SELECT
  o.name AS table_name
  , s.name AS schema_name
  , f.filename_collation_name AS filename_collation
  , f.is_enabled
  , f.directory_name
  , o.create_date
  , o.modify_date
  , o.is_memory_optimized AS is_memory_optimized
  , o.durability AS [durability]
  , isnull(ti.name, '') AS text_filegroup
  , isnull(ti.is_default, 1) AS text_filegroup_default
  , CASE WHEN dsix.dsix_type = 'FG' THEN dsix.dsix_name ELSE '' END AS filegroup
  , CASE WHEN dsix.dsix_type = 'FG' THEN dsix.dsix_is_default ELSE '' END AS filegroup_default
  , CASE WHEN dsix.dsix_type = 'PS' THEN dsix.dsix_name ELSE '' END AS partition_scheme
  , isnull(dsix.c_name, '') AS partition_column
  , isnull(fg.name, '') AS filestream_filegroup
  , isnull(fps.name, '') AS filestream_partition_scheme
  , isnull(fg.is_default, 1) AS filestream_filegroup_default
  , isnull(dp.name, '') AS principal_name
  , p.data_compression_desc as data_compression
  , st.row_count AS row_count
  , CASE WHEN o.temporal_type = 2 THEN 1 ELSE 0 END AS is_system_versioning
  , history_tables.history_schema AS history_table_schema
  , history_tables.history_name AS history_table_name
FROM sys.tables o
JOIN sys.schemas s ON o.schema_id = s.schema_id
LEFT JOIN sys.database_principals dp ON dp.principal_id = o.principal_id
LEFT JOIN sys.filegroups fg ON o.filestream_data_space_id = fg.data_space_id
LEFT JOIN sys.filegroups ti ON o.lob_data_space_id = ti.data_space_id
LEFT JOIN sys.partition_schemes fps ON o.filestream_data_space_id = fps.data_space_id
LEFT JOIN sys.partitions p ON o.object_id = p.object_id AND p.index_id in (0, 1) AND p.partition_number = 1
LEFT JOIN
  (SELECT
    ht.object_id
  , ht.name history_name
  , sc.name history_schema
  FROM
    sys.tables ht
    JOIN sys.schemas sc ON ht.schema_id = sc.schema_id
  WHERE
    ht.type = 'U'
    AND ht.is_ms_shipped = 0
    AND ht.[schema_id] = sc.[schema_id]
  ) history_tables ON o.[history_table_id] = history_tables.object_id
JOIN
  (SELECT
    0 for_memory_optimized,
    i.object_id,
    i.index_id index_id,
    dsix.type dsix_type,
    dsix.name dsix_name,
    dsix.is_default dsix_is_default,
    c.name AS c_name
  FROM (SELECT* FROM sys.indexes WHERE index_id IN (0,1)) i
  LEFT JOIN sys.data_spaces dsix ON dsix.data_space_id = i.data_space_id
  LEFT JOIN sys.index_columns ic ON ic.partition_ordinal > 0
    AND ic.index_id = i.index_id
    AND ic.object_id = i.object_id
  LEFT JOIN sys.columns c ON c.object_id = ic.object_id AND c.column_id = ic.column_id
  UNION SELECT TOP 1 1,0,0,'','',0,''
  ) dsix
  ON(dsix.object_id = o.object_id AND o.is_memory_optimized = 0 AND dsix.for_memory_optimized = 0) OR
    (o.is_memory_optimized = 1 AND dsix.for_memory_optimized = 1)
LEFT JOIN sys.filetables f ON f.object_id = o.object_id
LEFT JOIN (select object_id, sum(row_count) as row_count from sys.dm_db_partition_stats where index_id< 2 group by object_id) st ON  st.object_id = o.object_id
WHERE
  o.is_external = 0
  AND o.is_ms_shipped = 0
ORDER BY
  schema_name,
  table_name";
        }

        public override void Read(IDataReader dr)
        {
            SqlTableModel model = new SqlTableModel(new ObjectModelName(this.Context.NameConverter, (IServerInformation)null), this.Server);
            string schemaName = dr.GetString(dr.GetOrdinal("schema_name"));
            model.Name = dr.GetString(dr.GetOrdinal("table_name"));
            model.CreateDate = dr.GetValue<DateTime>("create_date", DateTime.MinValue);
            model.ModifyDate = dr.GetValue<DateTime>("modify_date", DateTime.MinValue);

            bool isSynapseOrFabric = this.IsAzureSynapse || this.IsFabricWarehouse;

            if (!isSynapseOrFabric)
            {
                this.ReadDataStorage(dr, model);

                model.TextImageFileGroup = GetReference(DbObjectType.FileGroup, DbObjectReferenceType.SqlServer_TextFileGroup, dr, "text_filegroup");
                if (model.TextImageFileGroup != null)
                {
                    model.IsDefaultTextFileGroup = dr.GetBoolean(dr.GetOrdinal("text_filegroup_default"));
                }
            }
            else
            {
                // Azure Synapse: FILEGROUP is not supported, so DEFAULT does not apply; do not map filegroup/partition/text_filegroup columns.
                model.IsDefaultFileGroup = false;
            }

            if (SupportsFilestreamFilegroup)
            {
                if (!isSynapseOrFabric)
                {
                    model.FileStreamGroup = GetReference(DbObjectType.FileGroup, DbObjectReferenceType.SqlServer_FilestreamFileGroup, dr, "filestream_filegroup");
                    if (model.FileStreamGroup == null)
                    {
                        model.FileStreamGroup = GetReference(DbObjectType.PartitionScheme, DbObjectReferenceType.None, dr, "filestream_partition_scheme");
                    }
                    model.IsDefaultFileStreamGroup = dr.GetBoolean(dr.GetOrdinal("filestream_filegroup_default"));
                }

                if (!this.IsAzureSynapseServerless && !this.IsFabricWarehouse)
                {
                    int rowCount;
                    int.TryParse(Convert.ToString(dr.GetValue(dr.GetOrdinal("row_count"))), out rowCount);
                    model.Properties.SetProperty<int?>(144, rowCount);
                }

                model.Owner = GetReference(DbObjectType.User, DbObjectReferenceType.SqlServer_ObjectOwner, dr, "principal_name");
            }

            if (SupportsPageCompression)
            {
                model.Properties.SetProperty<string>(145, dr.GetString(dr.GetOrdinal("data_compression")));
            }

            if (SupportFileTables && !isSynapseOrFabric)
            {
                model.DirectoryName = dr.GetValue<string>("directory_name", null);
                var filenameCollation = dr.GetValue<string>("filename_collation", null);
                model.FileCollation = filenameCollation ?? string.Empty;
                model.IsEnabled = dr.GetValue<bool>("is_enabled", false);
            }

            if (Config.IsPropertySupported("SupportsMemoryOptimizedData"))
            {
                model.MemoryOptimization = dr.GetBoolean(dr.GetOrdinal("is_memory_optimized"));
                model.Durability = dr.GetBoolean(dr.GetOrdinal("durability"));
            }

            if (Config.IsPropertySupported("SupportsTemporalTables"))
            {
                model.IsSystemVersioning = dr.GetBoolean(dr.GetOrdinal("is_system_versioning"));
                if (model.IsSystemVersioning)
                {
                    CreateDbObject(model, dr.GetString(dr.GetOrdinal("history_table_name")), DbObjectType.Table, DbObjectReferenceType.SqlServer_HistoryTable)
                        .Parent = CreateDbObject(model, dr.GetString(dr.GetOrdinal("history_table_schema")), DbObjectType.Schema, DbObjectReferenceType.Table);
                }
            }

            SaveModel(model, schemaName, null);
        }

        private void ReadDataStorage(IDataReader dr, IDataStorageModel dataStorageModel)
        {
            string partitionSchemeName = SupportsFilestreamFilegroup
                ? dr.GetValue<string>("partition_scheme", null)
                : null;
            string filegroupName = dr.GetValue<string>("filegroup", null);

            bool isPartitionScheme = !string.IsNullOrEmpty(partitionSchemeName);
            bool isFilegroup = !string.IsNullOrEmpty(filegroupName);

            if (!isPartitionScheme && !isFilegroup)
            {
                return;
            }

            string name = isFilegroup
                ? filegroupName
                : partitionSchemeName;
            DbObjectType type = isFilegroup
                ? DbObjectType.FileGroup
                : DbObjectType.PartitionScheme;

            dataStorageModel.Storage = GetReference(name, type, DbObjectReferenceType.None, null);

            if (isPartitionScheme)
            {
                dataStorageModel.PartitionColumn = GetReference(
                    DbObjectType.Column,
                    DbObjectReferenceType.None,
                    dr,
                    "partition_column"
                );
            }
            dataStorageModel.IsDefaultFileGroup = dr.GetValue<bool>("filegroup_default", false);
        }
    }
}
