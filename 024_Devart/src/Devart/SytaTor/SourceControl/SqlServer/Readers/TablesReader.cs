using System;
using System.Collections.Generic;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.Shell;

namespace Devart.SytaTor.SourceControl.SqlServer.Readers {
	internal class TablesReader : SchemaObjectReaderBase {
		public TablesReader()
			: base("Tables") {
		}

		public override string GetQuery(string catalogName) {
			string result;
			if (IsAzureSynapse) {
				result = @"SELECT
  o.name AS table_name
  , s.name AS schema_name
  , o.create_date
  , o.modify_date
  , o.is_memory_optimized AS is_memory_optimized
  , o.durability AS [durability]
  , isnull(dp.name, '') AS principal_name
  , o.lock_escalation_desc AS lock_escalation
  , o.is_ms_shipped AS is_system_table
  , o.temporal_type AS temporal_type
  , history_tables.history_schema AS history_table_schema
  , history_tables.history_name AS history_table_name
FROM sys.tables o
  JOIN sys.schemas s ON o.schema_id = s.schema_id
  LEFT JOIN sys.database_principals dp ON dp.principal_id = o.principal_id
  LEFT JOIN
    (SELECT
      ht.object_id
    , ht.name history_name
    , sc.name history_schema
    FROM
      sys.tables ht, sys.schemas sc
    WHERE
      ht.type = 'U'
      AND ht.is_ms_shipped = 0
      AND ht.[schema_id] = sc.[schema_id]
    ) history_tables ON o.[history_table_id] = history_tables.object_id
ORDER BY
  schema_name,
  table_name";
			} else if (((IPropertyProvider) GetServerProperties()).IsPropertySupported("SupportsMemoryOptimizedData")) {
				result = ApplyConditions(@"SELECT
  o.name AS table_name
  , s.name AS schema_name
  , f.directory_name 
  , f.filename_collation_name AS filename_collation
  , f.is_enabled 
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
  , o.lock_escalation_desc AS lock_escalation
  , CAST(ISNULL(ctt.object_id, 0) AS BIT) AS change_tracking
  , CAST(ISNULL(ctt.is_track_columns_updated_on,0) AS BIT) AS track_columns_updated
  , o.is_ms_shipped AS is_system_table
#if(is_2016||is_azure)#
  , o.temporal_type AS temporal_type
#endif#
#if(is_2016||is_2014&&is_azure)#
  , history_tables.history_schema AS history_table_schema
  , history_tables.history_name AS history_table_name
#endif#
FROM sys.tables o
JOIN sys.schemas s ON o.schema_id = s.schema_id
LEFT JOIN sys.database_principals dp ON dp.principal_id = o.principal_id
LEFT JOIN sys.filegroups fg ON o.filestream_data_space_id = fg.data_space_id
LEFT JOIN sys.filegroups ti ON o.lob_data_space_id = ti.data_space_id
LEFT JOIN sys.partition_schemes fps ON o.filestream_data_space_id = fps.data_space_id
LEFT JOIN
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
LEFT JOIN sys.change_tracking_tables ctt ON ctt.object_id = o.object_id
LEFT JOIN sys.filetables f ON f.object_id = o.object_id
#if(is_2016||is_2014&&is_azure)#
  LEFT JOIN
    (SELECT
      ht.object_id
    , ht.name history_name
    , sc.name history_schema
    FROM
      sys.tables ht, sys.schemas sc
    WHERE
      ht.type = 'U'
      AND ht.is_ms_shipped = 0
      AND ht.[schema_id] = sc.[schema_id]
    ) history_tables ON o.[history_table_id] = history_tables.object_id
#endif#
ORDER BY
  schema_name,
  table_name", new[]
						  {
                          GetServer2016Condition(), 
                          GetServer2014Condition(), 
                            GetAzureCondition()
						  });
			} else if (IsServerVersion2012AndFurther()) {
				result = ApplyConditions(@"SELECT
  o.name AS table_name
  , s.name AS schema_name
  , o.create_date
  , o.modify_date
  , isnull(dp.name, '') AS principal_name
  , o.lock_escalation_desc AS lock_escalation
#if(!is_azure)#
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
  , CAST(ISNULL(ctt.object_id, 0) AS BIT) AS change_tracking
  , CAST(ISNULL(ctt.is_track_columns_updated_on,0) AS BIT) AS track_columns_updated
#endif#
  , o.is_ms_shipped AS is_system_table
FROM sys.tables o
JOIN sys.schemas s ON o.schema_id = s.schema_id
LEFT JOIN sys.indexes i ON i.object_id = o.object_id AND i.index_id IN (0, 1)
LEFT JOIN sys.index_columns ic ON ic.partition_ordinal > 0
  AND ic.index_id = i.index_id
  AND ic.object_id = o.object_id
LEFT JOIN sys.columns c ON c.object_id = ic.object_id AND c.column_id = ic.column_id
LEFT JOIN sys.database_principals dp ON dp.principal_id = o.principal_id
#if(!is_azure)#
LEFT JOIN sys.filegroups fg ON o.filestream_data_space_id = fg.data_space_id
LEFT JOIN sys.filegroups ti ON o.lob_data_space_id = ti.data_space_id
LEFT JOIN sys.partition_schemes fps ON o.filestream_data_space_id = fps.data_space_id
LEFT JOIN sys.data_spaces dsix ON dsix.data_space_id = i.data_space_id
LEFT JOIN sys.change_tracking_tables ctt ON ctt.object_id = o.object_id
LEFT JOIN sys.filetables f ON f.object_id = o.object_id
#endif#
ORDER BY
  schema_name,
  table_name", new[] {GetAzureCondition()});
			} else if (IsServerVersion2008AndFurther()) {
				result = @"SELECT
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
  , o.lock_escalation_desc AS lock_escalation
  , CAST(isnull(ctt.object_id, 0) AS BIT) AS change_tracking
  , CAST(isnull(ctt.is_track_columns_updated_on,0) AS BIT) AS track_columns_updated 
  , o.is_ms_shipped AS is_system_table
FROM sys.tables o
JOIN sys.schemas s ON o.schema_id = s.schema_id
LEFT JOIN sys.database_principals dp ON dp.principal_id = o.principal_id
LEFT JOIN sys.filegroups fg ON o.filestream_data_space_id = fg.data_space_id
LEFT JOIN sys.filegroups ti ON o.lob_data_space_id = ti.data_space_id
LEFT JOIN sys.partition_schemes fps ON o.filestream_data_space_id = fps.data_space_id
LEFT JOIN sys.indexes i ON i.object_id = o.object_id AND i.index_id IN (0, 1)
LEFT JOIN sys.data_spaces dsix ON dsix.data_space_id = i.data_space_id
LEFT JOIN sys.index_columns ic ON ic.partition_ordinal > 0
  AND ic.index_id = i.index_id
  AND ic.object_id = o.object_id
LEFT JOIN sys.columns c ON c.object_id = ic.object_id AND c.column_id = ic.column_id
LEFT JOIN sys.change_tracking_tables ctt ON ctt.object_id = o.object_id
ORDER BY
  schema_name,
  table_name";
			} else if (IsServerVersion2005AndFurther()) {
				result = @"SELECT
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
  , o.is_ms_shipped AS is_system_table
FROM sys.tables o
JOIN sys.schemas s ON o.schema_id = s.schema_id
LEFT JOIN sys.database_principals dp ON dp.principal_id = o.principal_id
LEFT JOIN sys.filegroups fg ON o.filestream_data_space_id = fg.data_space_id
LEFT JOIN sys.filegroups ti ON o.lob_data_space_id = ti.data_space_id
LEFT JOIN sys.partition_schemes fps ON o.filestream_data_space_id = fps.data_space_id
LEFT JOIN sys.indexes i ON i.object_id = o.object_id AND i.index_id IN (0, 1)
LEFT JOIN sys.data_spaces dsix ON dsix.data_space_id = i.data_space_id
LEFT JOIN sys.index_columns ic ON ic.partition_ordinal > 0
  AND ic.index_id = i.index_id
  AND ic.object_id = o.object_id
LEFT JOIN sys.columns c ON c.object_id = ic.object_id AND c.column_id = ic.column_id
ORDER BY
  schema_name,
  table_name";
			} else {
				result = @"SELECT 
  result_objects.name AS table_name, 
  USER_NAME(result_objects.uid) AS schema_name,
  result_objects.crdate AS create_date,
  result_objects.refdate AS modify_date,
  f.groupname AS filegroup,
  COALESCE(CAST(f.status & 16 AS bit), 0) filegroup_default,
  tf.groupname AS text_filegroup,
  COALESCE(CAST(tf.status & 16 AS bit), 0) AS text_filegroup_default,
  (OBJECTPROPERTY(result_objects.id, 'IsMSShipped') + OBJECTPROPERTY(result_objects.id, 'IsSystemTable')) AS is_system_table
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
WHERE RTRIM(result_objects.type) IN ('U', 'S')
ORDER BY
  schema_name,
  table_name";
			}
			return result;
		}

		public override void Read(IDataReader reader) {
			SqlTableModel model = new SqlTableModel(new ObjectModelName(Context.NameConverter, (IServerInformation) null), CreateModelPath());
			string schema = reader.GetString(reader.GetOrdinal("schema_name"));
			model.Name = reader.GetString(reader.GetOrdinal("table_name"));
			model.IsSystem = reader.GetBoolean(reader.GetOrdinal("is_system_table"));
			model.CreateDate = ReaderHelper.GetValueOrDefault<DateTime>(reader, "create_date", DateTime.MinValue);
			model.ModifyDate = ReaderHelper.GetValueOrDefault<DateTime>(reader, "modify_date", DateTime.MinValue);
			bool isAzure = (bool) ((IPropertyProvider) GetServerProperties()).GetProperty("IsSqlAzure");
			if (!(bool) ((IPropertyProvider) GetServerProperties()).GetProperty("IsAzureSynapse")) {
				ReadStorage(reader, model);
				model.TextImageFileGroup = ReadReference(DbObjectType.FileGroup, DbObjectReferenceType.TextImageFileGroup, reader, "text_filegroup");
				if (model.TextImageFileGroup != null) {
					model.IsDefaultTextFileGroup = reader.GetBoolean(reader.GetOrdinal("text_filegroup_default"));
				}
			} else {
				model.IsDefaultFileGroup = false;
			}
			if (IsServerVersion2005AndFurther()) {
				if (!isAzure) {
					model.FileStreamGroup =
						ReadReference(DbObjectType.FileGroup, DbObjectReferenceType.FileStreamFileGroup, reader,
						     "filestream_filegroup");
					if (model.FileStreamGroup == null) {
						model.FileStreamGroup = ReadReference(DbObjectType.PartitionScheme, DbObjectReferenceType.None, reader,
						                             "filestream_partition_scheme");
					}
					model.IsDefaultFileStreamGroup = reader.GetBoolean(reader.GetOrdinal("filestream_filegroup_default"));
				}
				model.Owner = ReadReference(DbObjectType.User, DbObjectReferenceType.Owner, reader, "principal_name");
			}
			if (IsServerVersion2008AndFurther()) {
				model.LockEscalation = reader.GetString(reader.GetOrdinal("lock_escalation"));
				if (!isAzure) {
					model.ChangeTracking = reader.GetBoolean(reader.GetOrdinal("change_tracking"));
					model.TrackColumnsUpdated = reader.GetBoolean(reader.GetOrdinal("track_columns_updated"));
				}
			}
			if (IsServerVersion2012AndFurther() && !isAzure) {
				model.DirectoryName = ReaderHelper.GetValueOrDefault<string>(reader, "directory_name", null);
				model.FileCollation = ReaderHelper.GetValueOrDefault<string>(reader, "filename_collation", null);
				model.IsEnabled = ReaderHelper.GetValueOrDefault<bool>(reader, "is_enabled", false);
			}
			if (((IPropertyProvider) GetServerProperties()).IsPropertySupported("SupportsMemoryOptimizedData")) {
				model.MemoryOptimization = reader.GetBoolean(reader.GetOrdinal("is_memory_optimized"));
				model.Durability = reader.GetBoolean(reader.GetOrdinal("durability"));
			}
			if (((IPropertyProvider) GetServerProperties()).IsPropertySupported("SupportsTemporalTables")) {
				model.IsSystemVersioning = reader.GetByte(reader.GetOrdinal("temporal_type")) == 2;
				if (model.IsSystemVersioning) {
					model.HistoryTable = CreateObjectReference(reader.GetString(reader.GetOrdinal("history_table_schema")),
					                          reader.GetString(reader.GetOrdinal("history_table_name")), DbObjectType.Table,
					                          DbObjectReferenceType.HistoryTable);
				}
			}
			RegisterModel(model, schema, null);
		}

		private void ReadStorage(IDataReader reader, IDataStorageModel model) {
			string partitionScheme = IsServerVersion2005AndFurther() ? ReaderHelper.GetValueOrDefault<string>(reader, "partition_scheme", null) : null;
			string fileGroup = ReaderHelper.GetValueOrDefault<string>(reader, "filegroup", null);
			bool hasPartitionScheme = !string.IsNullOrEmpty(partitionScheme);
			bool hasFileGroup = !string.IsNullOrEmpty(fileGroup);
			if (!hasPartitionScheme && !hasFileGroup) {
				return;
			}
			string name = hasFileGroup ? fileGroup : partitionScheme;
			DbObjectType type = hasFileGroup ? DbObjectType.FileGroup : DbObjectType.PartitionScheme;
			model.Storage = CreateReference(name, type, DbObjectReferenceType.None, null);
			if (hasPartitionScheme) {
				model.PartitionColumn = ReadReference(DbObjectType.Column, DbObjectReferenceType.None, reader, "partition_column");
			}
			model.IsDefaultFileGroup = ReaderHelper.GetValueOrDefault<bool>(reader, "filegroup_default", false);
		}
	}
}
