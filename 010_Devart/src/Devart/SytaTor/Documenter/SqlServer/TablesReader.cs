/*
 * Builds the catalog query that lists user tables on the connected SQL Server, then turns each
 * returned row into a SqlTableModel and adds it to its schema. GetQuery chooses one query text. It
 * checks memory-optimized support first, then the 2012, 2008 and 2005 version flags, and otherwise
 * falls back to a query over dbo.sysobjects. Azure gets smaller column sets. Read runs once per
 * row and reads only the columns that the same version and Azure checks expect, with ReadStorage
 * filling in filegroup or partition-scheme storage. Every query sorts rows by schema name and then
 * table name.
 */
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.Shell;
using System;
using System.Data;

namespace Devart.SytaTor.Documenter.SqlServer
{
  /// <summary>
  /// Holds no state of its own, so every choice of query text and every column read depends on the
  /// server checks inherited from ObjectsReaderBase.
  /// </summary>
  internal class TablesReader : ObjectsReaderBase
  {
    public TablesReader()
      : base("Tables")
    {
    }

    /// <summary>
    /// The first check that matches decides the text, so the memory-optimized query wins whenever
    /// that property is supported, whatever the version flags say. The contextDB argument is not
    /// used to build any of the texts.
    /// </summary>
    public override string GetQuery(string contextDB)
    {
      // The derived table dsix is unioned with one placeholder row whose for_memory_optimized is
      // 1. Memory-optimized tables join only to that row, so they still get exactly one row with
      // empty filegroup and partition values. Other tables join to their own heap or clustered
      // index row (index_id 0 or 1).
      if (this.GetServerController().IsPropertySupported("SupportsMemoryOptimizedData"))
        return "SELECT\r\n  o.name AS table_name\r\n  , s.name AS schema_name\r\n  , f.filename_collation_name AS filename_collation\r\n  , f.is_enabled \r\n  , f.directory_name \r\n  , o.create_date\r\n  , o.modify_date\r\n  , o.is_memory_optimized AS is_memory_optimized\r\n  , o.durability AS [durability]\r\n  , isnull(ti.name, '') AS text_filegroup \r\n  , isnull(ti.is_default, 1) AS text_filegroup_default \r\n  , CASE WHEN dsix.dsix_type = 'FG' THEN dsix.dsix_name ELSE '' END AS filegroup \r\n  , CASE WHEN dsix.dsix_type = 'FG' THEN dsix.dsix_is_default ELSE '' END AS filegroup_default\r\n  , CASE WHEN dsix.dsix_type = 'PS' THEN dsix.dsix_name ELSE '' END AS partition_scheme\r\n  , isnull(dsix.c_name, '') AS partition_column\r\n  , isnull(fg.name, '') AS filestream_filegroup \r\n  , isnull(fps.name, '') AS filestream_partition_scheme \r\n  , isnull(fg.is_default, 1) AS filestream_filegroup_default\r\n  , isnull(dp.name, '') AS principal_name\r\n  , p.data_compression_desc as data_compression\r\n  , st.row_count AS row_count\r\nFROM sys.tables o WITH(NOLOCK)\r\nJOIN sys.schemas s WITH(NOLOCK) ON o.schema_id = s.schema_id\r\nLEFT JOIN sys.database_principals dp WITH (NOLOCK) ON dp.principal_id = o.principal_id\r\nLEFT JOIN sys.filegroups fg WITH (NOLOCK) ON o.filestream_data_space_id = fg.data_space_id\r\nLEFT JOIN sys.filegroups ti WITH (NOLOCK) ON o.lob_data_space_id = ti.data_space_id\r\nLEFT JOIN sys.partition_schemes fps WITH (NOLOCK) ON o.filestream_data_space_id = fps.data_space_id\r\nLEFT JOIN sys.partitions p WITH (NOLOCK) ON o.object_id = p.object_id AND p.index_id in (0, 1) AND p.partition_number = 1\r\nJOIN\r\n  (SELECT\r\n    0 for_memory_optimized,\r\n    i.object_id,\r\n    i.index_id index_id,\r\n    dsix.type dsix_type,\r\n    dsix.name dsix_name,\r\n    dsix.is_default dsix_is_default,\r\n    c.name AS c_name\r\n  FROM (SELECT * FROM sys.indexes WITH (NOLOCK) WHERE index_id IN (0,1)) i\r\n  LEFT JOIN sys.data_spaces dsix WITH (NOLOCK) ON dsix.data_space_id = i.data_space_id\r\n  LEFT JOIN sys.index_columns ic WITH (NOLOCK) ON ic.partition_ordinal > 0\r\n    AND ic.index_id = i.index_id\r\n    AND ic.object_id = i.object_id\r\n  LEFT JOIN sys.columns c WITH (NOLOCK) ON c.object_id = ic.object_id AND c.column_id = ic.column_id\r\n  UNION SELECT TOP 1 1,0,0,'','',0,''\r\n  ) dsix\r\n  ON (dsix.object_id = o.object_id AND o.is_memory_optimized = 0 AND dsix.for_memory_optimized = 0) OR\r\n    (o.is_memory_optimized = 1 AND dsix.for_memory_optimized = 1)\r\nLEFT JOIN sys.filetables f WITH (NOLOCK) ON f.object_id = o.object_id\r\nLEFT JOIN (select object_id, sum(row_count) as row_count from sys.dm_db_partition_stats WITH (NOLOCK) where index_id < 2 group by object_id) st ON  st.object_id = o.object_id\r\nORDER BY\r\n  schema_name,\r\n  table_name";
      // When AzureParameter sets is_azure, the #if(!is_azure)# blocks drop the storage,
      // filestream, filetable, compression and row-count columns together with their joins. Name,
      // schema, dates and principal_name are always kept.
      if (this.IsSql2012())
        return this.ApplyTemplate("SELECT\r\n  o.name AS table_name\r\n  , s.name AS schema_name\r\n  , o.create_date\r\n  , o.modify_date\r\n  , isnull(dp.name, '') AS principal_name\r\n#if(!is_azure)#\r\n  , f.directory_name \r\n  , f.filename_collation_name AS filename_collation\r\n  , f.is_enabled \r\n  , isnull(ti.name, '') AS text_filegroup \r\n  , isnull(ti.is_default, 1) AS text_filegroup_default \r\n  , CASE WHEN dsix.type = 'FG' THEN dsix.name ELSE '' END AS filegroup\r\n  , CASE WHEN dsix.type = 'FG' THEN dsix.is_default ELSE 0 END AS filegroup_default\r\n  , CASE WHEN dsix.type = 'PS' THEN dsix.name ELSE '' END AS partition_scheme\r\n  , isnull(c.name, '') AS partition_column\r\n  , isnull(fg.name, '') AS filestream_filegroup\r\n  , isnull(fps.name, '') AS filestream_partition_scheme\r\n  , isnull(fg.is_default, 1) AS filestream_filegroup_default\r\n  , p.data_compression_desc as data_compression\r\n  , st.row_count AS row_count\r\n#endif#\r\nFROM sys.tables o WITH(NOLOCK)\r\nJOIN sys.schemas s WITH(NOLOCK) ON o.schema_id = s.schema_id\r\nJOIN sys.indexes i WITH (NOLOCK) ON i.object_id = o.object_id AND i.index_id IN (0, 1)\r\nLEFT JOIN sys.index_columns ic WITH (NOLOCK) ON ic.partition_ordinal > 0\r\n  AND ic.index_id = i.index_id\r\n  AND ic.object_id = o.object_id\r\nLEFT JOIN sys.columns c WITH (NOLOCK) ON c.object_id = ic.object_id AND c.column_id = ic.column_id\r\nLEFT JOIN sys.database_principals dp WITH (NOLOCK) ON dp.principal_id = o.principal_id\r\n#if(!is_azure)#\r\nLEFT JOIN sys.filegroups fg WITH (NOLOCK) ON o.filestream_data_space_id = fg.data_space_id\r\nLEFT JOIN sys.filegroups ti WITH (NOLOCK) ON o.lob_data_space_id = ti.data_space_id\r\nLEFT JOIN sys.partition_schemes fps WITH (NOLOCK) ON o.filestream_data_space_id = fps.data_space_id\r\nLEFT JOIN sys.partitions p WITH (NOLOCK) ON o.object_id = p.object_id AND p.index_id in (0, 1) AND p.partition_number = 1\r\nLEFT JOIN sys.data_spaces dsix WITH (NOLOCK) ON dsix.data_space_id = i.data_space_id\r\nLEFT JOIN sys.filetables f WITH (NOLOCK) ON f.object_id = o.object_id\r\nLEFT JOIN (select object_id, sum(row_count) as row_count from sys.dm_db_partition_stats WITH (NOLOCK) where index_id < 2 group by object_id) st ON  st.object_id = o.object_id\r\n#endif#\r\nORDER BY\r\n  schema_name,\r\n  table_name", this.AzureParameter());
      // Compared with the 2005 text, the non-Azure 2008 text adds data_compression from the first
      // partition. The Azure text returns only names, dates and principal_name, which is all Read
      // touches when IsAzure is true.
      if (this.IsSql2008())
        return !this.IsAzure() ? "SELECT\r\n  o.name AS table_name\r\n  , s.name AS schema_name\r\n  , o.create_date\r\n  , o.modify_date\r\n  , isnull(ti.name, '') AS text_filegroup\r\n  , isnull(ti.is_default, 1) AS text_filegroup_default\r\n  , CASE WHEN dsix.type = 'FG' THEN dsix.name ELSE '' END AS filegroup\r\n  , CASE WHEN dsix.type = 'FG' THEN dsix.is_default ELSE 0 END AS filegroup_default\r\n  , CASE WHEN dsix.type = 'PS' THEN dsix.name ELSE '' END AS partition_scheme\r\n  , isnull(c.name, '') AS partition_column\r\n  , isnull(fg.name, '') AS filestream_filegroup\r\n  , isnull(fps.name, '') AS filestream_partition_scheme\r\n  , isnull(fg.is_default, 1) AS filestream_filegroup_default\r\n  , isnull(dp.name, '') AS principal_name \r\n  , p.data_compression_desc as data_compression\r\n  , st.row_count AS row_count\r\nFROM sys.tables o WITH(NOLOCK)\r\nJOIN sys.schemas s WITH(NOLOCK) ON o.schema_id = s.schema_id\r\nLEFT JOIN sys.database_principals dp WITH (NOLOCK) ON dp.principal_id = o.principal_id\r\nLEFT JOIN sys.filegroups fg WITH (NOLOCK) ON o.filestream_data_space_id = fg.data_space_id\r\nLEFT JOIN sys.filegroups ti WITH (NOLOCK) ON o.lob_data_space_id = ti.data_space_id\r\nLEFT JOIN sys.partition_schemes fps WITH (NOLOCK) ON o.filestream_data_space_id = fps.data_space_id\r\nLEFT JOIN sys.partitions p WITH (NOLOCK) ON o.object_id = p.object_id AND p.index_id in (0, 1) AND p.partition_number = 1\r\nJOIN sys.indexes i WITH (NOLOCK) ON i.object_id = o.object_id AND i.index_id IN (0, 1)\r\nLEFT JOIN sys.data_spaces dsix WITH (NOLOCK) ON dsix.data_space_id = i.data_space_id\r\nLEFT JOIN sys.index_columns ic WITH (NOLOCK) ON ic.partition_ordinal > 0\r\n  AND ic.index_id = i.index_id\r\n  AND ic.object_id = o.object_id\r\nLEFT JOIN sys.columns c WITH (NOLOCK) ON c.object_id = ic.object_id AND c.column_id = ic.column_id\r\nLEFT JOIN (select object_id, sum(row_count) as row_count from sys.dm_db_partition_stats WITH (NOLOCK) where index_id < 2 group by object_id) st ON  st.object_id = o.object_id\r\nORDER BY\r\n  schema_name,\r\n  table_name" : "SELECT\r\n  o.name AS table_name\r\n  , s.name AS schema_name\r\n  , o.create_date\r\n  , o.modify_date\r\n  , isnull(dp.name, '') AS principal_name\r\nFROM sys.tables o WITH(NOLOCK)\r\nJOIN sys.schemas s WITH(NOLOCK) ON o.schema_id = s.schema_id\r\nLEFT JOIN sys.database_principals dp WITH (NOLOCK) ON dp.principal_id = o.principal_id\r\nORDER BY\r\n  schema_name,\r\n  table_name";
      // The 2005 text has no data_compression column. The final fallback reads dbo.sysobjects rows
      // of type 'U', takes the schema from USER_NAME(uid) and uses a separate sysindexes subquery
      // for the text filegroup. It has no principal, partition or row-count columns.
      return this.IsSql2005() ? (!this.IsAzure() ? "SELECT\r\n  o.name AS table_name\r\n  , s.name AS schema_name\r\n  , o.create_date\r\n  , o.modify_date\r\n  , isnull(ti.name, '') AS text_filegroup\r\n  , isnull(ti.is_default, 1) AS text_filegroup_default\r\n  , CASE WHEN dsix.type = 'FG' THEN dsix.name ELSE '' END AS filegroup\r\n  , CASE WHEN dsix.type = 'FG' THEN dsix.is_default ELSE 0 END AS filegroup_default\r\n  , CASE WHEN dsix.type = 'PS' THEN dsix.name ELSE '' END AS partition_scheme\r\n  , isnull(c.name, '') AS partition_column\r\n  , isnull(fg.name, '') AS filestream_filegroup\r\n  , isnull(fps.name, '') AS filestream_partition_scheme\r\n  , isnull(fg.is_default, 1) AS filestream_filegroup_default\r\n  , isnull(dp.name, '') AS principal_name\r\n  , st.row_count AS row_count\r\nFROM sys.tables o WITH(NOLOCK)\r\nJOIN sys.schemas s WITH(NOLOCK) ON o.schema_id = s.schema_id\r\nLEFT JOIN sys.database_principals dp WITH (NOLOCK) ON dp.principal_id = o.principal_id\r\nLEFT JOIN sys.filegroups fg WITH (NOLOCK) ON o.filestream_data_space_id = fg.data_space_id\r\nLEFT JOIN sys.filegroups ti WITH (NOLOCK) ON o.lob_data_space_id = ti.data_space_id\r\nLEFT JOIN sys.partition_schemes fps WITH (NOLOCK) ON o.filestream_data_space_id = fps.data_space_id\r\nJOIN sys.indexes i WITH (NOLOCK) ON i.object_id = o.object_id AND i.index_id IN (0, 1)\r\nLEFT JOIN sys.data_spaces dsix WITH (NOLOCK) ON dsix.data_space_id = i.data_space_id\r\nLEFT JOIN sys.index_columns ic WITH (NOLOCK) ON ic.partition_ordinal > 0\r\n  AND ic.index_id = i.index_id\r\n  AND ic.object_id = o.object_id\r\nLEFT JOIN sys.columns c WITH (NOLOCK) ON c.object_id = ic.object_id AND c.column_id = ic.column_id\r\nLEFT JOIN (select object_id, sum(row_count) as row_count from sys.dm_db_partition_stats WITH (NOLOCK) where index_id < 2 group by object_id) st ON  st.object_id = o.object_id\r\nORDER BY\r\n  schema_name,\r\n  table_name" : "SELECT\r\n  o.name AS table_name\r\n  , s.name AS schema_name\r\n  , o.create_date\r\n  , o.modify_date\r\n  , isnull(dp.name, '') AS principal_name\r\nFROM sys.tables o WITH(NOLOCK)\r\nJOIN sys.schemas s WITH(NOLOCK) ON o.schema_id = s.schema_id\r\nLEFT JOIN sys.database_principals dp WITH (NOLOCK) ON dp.principal_id = o.principal_id\r\nORDER BY\r\n  schema_name,\r\n  table_name") : "SELECT \r\n  result_objects.name AS table_name, \r\n  USER_NAME(result_objects.uid) AS schema_name,\r\n  result_objects.crdate AS create_date,\r\n  result_objects.refdate AS modify_date,\r\n  f.groupname AS filegroup,\r\n  COALESCE(CAST(f.status & 16 AS bit), 0) filegroup_default,\r\n  tf.groupname AS text_filegroup,\r\n  COALESCE(CAST(tf.status & 16 AS bit), 0) AS text_filegroup_default\r\nFROM\r\n  dbo.sysobjects AS result_objects WITH(NOLOCK)\r\n  LEFT JOIN dbo.sysindexes AS i WITH(NOLOCK) ON i.id = result_objects.id AND i.indid < 2\r\n  LEFT JOIN dbo.sysfilegroups AS f WITH(NOLOCK) ON i.groupid = f.groupid\r\nLEFT JOIN (\r\n  SELECT\r\n    i.id,\r\n    f.groupname,\r\n    f.status\r\n  FROM\r\n    dbo.sysfilegroups AS f WITH(NOLOCK)\r\n    INNER JOIN dbo.sysindexes AS i WITH(NOLOCK) ON i.groupid = f.groupid\r\n  WHERE i.indid = 255\r\n) AS tf\r\n  ON result_objects.id = tf.id\r\nWHERE RTRIM(result_objects.type) = 'U'\r\nORDER BY\r\n  schema_name,\r\n  table_name";
    }

    /// <summary>
    /// Expects the current row to come from the query GetQuery returned under the same server
    /// checks, because every guarded read below assumes its column is present.
    /// </summary>
    public override void Read(IDataReader reader)
    {
      // The model starts with no name in its ObjectModelName, and the table name is assigned on
      // the next lines.
      SqlTableModel sqlTableModel = new SqlTableModel(new ObjectModelName(Context.NameConverter, null), this.GetModelOwner());
      // Read now but used only at the end, when the finished model is added to its schema.
      string schemaName = reader.GetString(reader.GetOrdinal("schema_name"));
      sqlTableModel.Name = reader.GetString(reader.GetOrdinal("table_name"));
      // Date columns fall back to DateTime.MinValue through GetValueOrDef when no value is
      // available.
      sqlTableModel.CreateDate = DataUtils.GetValueOrDef<DateTime>(reader, "create_date", DateTime.MinValue);
      sqlTableModel.ModifyDate = DataUtils.GetValueOrDef<DateTime>(reader, "modify_date", DateTime.MinValue);
      bool isAzure = this.IsAzure();
      // Azure query texts carry no storage or text-filegroup columns, so those reads are skipped
      // and only the default-filegroup flag is cleared.
      if (!isAzure)
      {
        this.ReadStorage(reader, sqlTableModel);
        sqlTableModel.TextImageFileGroup = this.GetObjectReference(DbObjectType.FileGroup, "TextImageTable", reader, "text_filegroup");
        // The default flag is read only when a text filegroup reference was obtained, so it is
        // never set for a missing reference.
        if (sqlTableModel.TextImageFileGroup != null)
          sqlTableModel.IsDefaultTextFileGroup = reader.GetBoolean(reader.GetOrdinal("text_filegroup_default"));
      }
      else
        sqlTableModel.IsDefaultFileGroup = false;
      // principal_name and the filestream and row-count columns exist only in the 2005-and-later
      // texts, not in the sysobjects fallback.
      if (this.IsSql2005())
      {
        if (!isAzure)
        {
          sqlTableModel.FileStreamGroup = this.GetObjectReference(DbObjectType.FileGroup, "FileStream", reader, "filestream_filegroup");
          // If no filestream filegroup reference was obtained, the filestream partition scheme is
          // tried instead, so at most one of the two ends up stored.
          if (sqlTableModel.FileStreamGroup == null)
            sqlTableModel.FileStreamGroup = this.GetObjectReference(DbObjectType.PartitionScheme, null, reader, "filestream_partition_scheme");
          sqlTableModel.IsDefaultFileStreamGroup = reader.GetBoolean(reader.GetOrdinal("filestream_filegroup_default"));
          int rowCount = 0;
          // A NULL row_count, for example a table with no partition stats row, becomes an empty
          // string and fails TryParse, which leaves rowCount at 0. A value outside the int range
          // also gives 0.
          int.TryParse(Convert.ToString(reader.GetValue(reader.GetOrdinal("row_count"))), out rowCount);
          sqlTableModel.Properties.SetProperty<int?>(144, new int?(rowCount));
        }
        else
          sqlTableModel.Properties.SetProperty<int?>(144, new int?());
        // On Azure this still works, because every Azure text keeps principal_name.
        sqlTableModel.Owner = this.GetObjectReference(DbObjectType.User, "ObjectOwner", reader, "principal_name");
      }
      // data_compression appears only in the non-Azure 2008, 2012 and memory-optimized texts.
      if (this.IsSql2008() && !isAzure)
        sqlTableModel.Properties.SetProperty<string>(145, reader.GetString(reader.GetOrdinal("data_compression")));
      // These filetable columns are read with defaults because the LEFT JOIN to sys.filetables
      // leaves them NULL for ordinary tables.
      if (this.IsSql2012() && !isAzure)
      {
        sqlTableModel.DirectoryName = DataUtils.GetValueOrDef<string>(reader, "directory_name", null);
        // A missing collation becomes an empty string, while a missing directory name stays null.
        sqlTableModel.FileCollation = DataUtils.GetValueOrDef<string>(reader, "filename_collation", null) ?? string.Empty;
        sqlTableModel.IsEnabled = DataUtils.GetValueOrDef<bool>(reader, "is_enabled", false);
      }
      // Uses the same capability check as GetQuery, so these two columns are read only when the
      // memory-optimized query produced the row.
      if (this.GetServerController().IsPropertySupported("SupportsMemoryOptimizedData"))
      {
        sqlTableModel.MemoryOptimization = reader.GetBoolean(reader.GetOrdinal("is_memory_optimized"));
        sqlTableModel.Durability = reader.GetBoolean(reader.GetOrdinal("durability"));
      }
      // The model is complete only after every read above has run, so new property reads belong
      // before this call.
      this.AddToSchema(sqlTableModel, schemaName, null);
    }

    /// <summary>
    /// Sets the model's storage to either a filegroup or a partition scheme, the partition column
    /// when there is a scheme, and the default-filegroup flag. If neither name is present it
    /// changes nothing.
    /// </summary>
    private void ReadStorage(IDataReader reader, IDataStorageModel model)
    {
      // The sysobjects fallback has no partition_scheme column, so the value is requested only for
      // 2005 and later.
      string partitionScheme = this.IsSql2005() ? DataUtils.GetValueOrDef<string>(reader, "partition_scheme", null) : null;
      string fileGroup = DataUtils.GetValueOrDef<string>(reader, "filegroup", null);
      bool hasPartitionScheme = !string.IsNullOrEmpty(partitionScheme);
      bool noFileGroup = string.IsNullOrEmpty(fileGroup);
      // Both names empty means the table has no known storage. Storage, partition column and
      // default flag are all left as they were.
      if (!hasPartitionScheme && noFileGroup)
        return;
      // A non-empty filegroup takes precedence. For example, filegroup '' and partition_scheme
      // 'PS1' give storage PS1 of type PartitionScheme, while filegroup 'PRIMARY' gives a
      // FileGroup whatever the scheme value is.
      string storageName = noFileGroup ? partitionScheme : fileGroup;
      DbObjectType storageType = noFileGroup ? DbObjectType.PartitionScheme : DbObjectType.FileGroup;
      model.Storage = FindStorage(storageName, storageType, null, null);
      // The partition column is read whenever a scheme name is present, even when the filegroup
      // was chosen as storage.
      if (hasPartitionScheme)
        model.PartitionColumn = this.GetObjectReference(DbObjectType.Column, null, reader, "partition_column");
      // Reached only when some storage name exists, and it defaults to false if the column yields
      // no value.
      model.IsDefaultFileGroup = DataUtils.GetValueOrDef<bool>(reader, "filegroup_default", false);
    }
  }
}
