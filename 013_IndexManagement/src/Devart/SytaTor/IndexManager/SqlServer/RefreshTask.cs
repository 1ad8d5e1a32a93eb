/*
 * Reloads the index lists for one database. It runs FragmentationQuery on the context's connection
 * under a lock context bound to DatabaseName, turns each row into an IndexInfo, and files it as
 * fragmented or healthy by the option thresholds. Both lists are then sorted by schema, parent and
 * index name. DatabaseName must be set before Run; the table name is optional and is only passed
 * on as the @table_name parameter.
 */
namespace Devart.SytaTor.IndexManager.SqlServer
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Linq;
	using Devart.SytaTor;
	using Devart.SytaTor.Utils;
	using Devart.SytaTor.IndexManager;
	using Devart.Shell;
	using Devart.ComponentModel;

	internal class RefreshTask : IndexManagerTask
	{
		private string databaseName;
		private string tableName;

		public RefreshTask(IndexManagerService service) : base(service)
		{
			return;
		}

		public string DatabaseName
		{
			get
			{
				return this.databaseName;
			}
			set
			{
				this.databaseName = value;
				return;
			}
		}

		public string GetTableName()
		{
			return this.tableName;
		}

		public void SetTableName(string value)
		{
			this.tableName = value;
			return;
		}

		/// <summary>
		/// Returns one row per leaf-level, in-row partition of each enabled, non-hypothetical index
		/// of types 1 and 2 on objects of type U or V, with fragmentation, page and row counts. The
		/// lob subquery flags indexes holding large-object columns. A column in no nonzero index
		/// gets index_id 1 through ISNULL, so it counts against index 1. is_partitioned is 1 when
		/// the index's data space has type PS.
		/// </summary>
		private static readonly string FragmentationQuery = 
@"DECLARE @table_id INT, @db_id SMALLINT;
SET @table_id = CASE @table_id WHEN NULL THEN NULL ELSE OBJECT_ID(@table_name) END;
SET @db_id = DB_ID();

SELECT
      SCHEMA_NAME(o.[schema_id]) AS [schema_name]
    , o.name AS parent_name
    , o.[type] AS parent_type
    , i.name
    , i.type_desc
    , s.avg_fragmentation_in_percent
    , s.page_count
    , p.partition_number
    , p.[rows]
    , ISNULL(lob.is_lob_legacy, 0) AS is_lob_legacy
    , ISNULL(lob.is_lob, 0) AS is_lob
    , CASE WHEN ds.[type] = 'PS' THEN 1 ELSE 0 END AS is_partitioned
FROM sys.dm_db_index_physical_stats(@db_id, @table_id, NULL, NULL, NULL) s
JOIN sys.partitions p ON s.[object_id] = p.[object_id] AND s.index_id = p.index_id AND s.partition_number = p.partition_number
JOIN sys.indexes i ON i.[object_id] = s.[object_id] AND i.index_id = s.index_id
LEFT JOIN (
    SELECT
          c.[object_id]
        , index_id = ISNULL(i.index_id, 1)
        , is_lob_legacy = MAX(CASE WHEN c.system_type_id IN (34, 35, 99) THEN 1 END)
        , is_lob = MAX(CASE WHEN c.max_length = -1 THEN 1 END)
    FROM sys.columns c
    LEFT JOIN sys.index_columns i ON c.[object_id] = i.[object_id] AND c.column_id = i.column_id AND i.index_id > 0
    WHERE c.system_type_id IN (34, 35, 99)
        OR c.max_length = -1
    GROUP BY c.[object_id], i.index_id
) lob ON lob.[object_id] = i.[object_id] AND lob.index_id = i.index_id
JOIN sys.objects o ON o.[object_id] = i.[object_id]
JOIN sys.data_spaces ds ON i.data_space_id = ds.data_space_id
WHERE i.[type] IN (1, 2)
    AND i.is_disabled = 0
    AND i.is_hypothetical = 0
    AND s.index_level = 0
    AND s.alloc_unit_type_desc = 'IN_ROW_DATA'
    AND o.[type] IN ('U', 'V');";

		private void LoadIndexes(IDataReader reader, System.Threading.CancellationToken token)
		{
			while (reader.Read())
			{
				token.ThrowIfCancellationRequested();

				IndexInfo index = new IndexInfo
				{
					SchemaName = reader.GetString(reader.GetOrdinal("schema_name")),
					ParentName = reader.GetString(reader.GetOrdinal("parent_name")),
					IndexName = reader.GetString(reader.GetOrdinal("name")),
					IndexType = reader.GetString(reader.GetOrdinal("type_desc")),
					ParentType = (reader.GetString(reader.GetOrdinal("parent_type"))).Trim() switch
					{
						"V" => "View",
						"U" => "Table",
						_ => throw new ArgumentException(string.Format("Invalid parent type: '{0}'", reader.GetString(reader.GetOrdinal("parent_type")).Trim()), "parentType"),
					},
					FragmentationStat = reader.GetDouble(reader.GetOrdinal("avg_fragmentation_in_percent")),
					PageCount = reader.GetInt64(reader.GetOrdinal("page_count")),
					PartitionNumber = reader.GetInt32(reader.GetOrdinal("partition_number")),
					RecordCount = reader.GetInt64(reader.GetOrdinal("rows")),
					IsPartitioned = reader.GetBoolean(reader.GetOrdinal("is_partitioned")),
				};
				// Both flags read 0 when the lob subquery matched no columns, because the query
				// wraps them in ISNULL.
				var isLobLegacy = reader.GetBoolean(reader.GetOrdinal("is_lob_legacy"));
				var isLob = reader.GetBoolean(reader.GetOrdinal("is_lob"));
				var serverInformation = this.GetService().GetTaskContext().GetConnectionInfo().GetConnection().ServerInformation;
				var serverEngine = (int)serverInformation.GetProperty("ServerEngineNumber");
				// Rebuild is allowed only with no legacy lob columns, engine number 3, and either
				// no lob columns or a version of at least 11001440. For example, a lob index on
				// version 11001439 gets false.
				index.CanRebuild = !isLobLegacy && serverEngine == 3 && (!isLob || !(serverInformation.ServerVersionNumber < 11001440));

				// With MinimumIndexSize 1000, ReorganizeThreshold 10 and RebuildThreshold 30, an
				// index of 5000 pages at 25% gets Reorganize and one at 40% gets Rebuild. An index
				// of 500 pages at 90% stays healthy with None because it is below the size floor.
				if (index.PageCount >= this.GetService().GetTaskContext().GetOptions().MinimumIndexSize && index.FragmentationStat >= this.GetService().GetTaskContext().GetOptions().ReorganizeThreshold)
				{
					index.ActionType = index.FragmentationStat >= this.GetService().GetTaskContext().GetOptions().RebuildThreshold
						? IndexMaintenanceAction.Rebuild
						: IndexMaintenanceAction.Reorganize;
					this.GetService().GetTaskContext().GetFragmentedIndexes().Add(index);
				}
				else
				{
					index.ActionType = IndexMaintenanceAction.None;
					this.GetService().GetTaskContext().GetHealthyIndexes().Add(index);
				}
			}
		}

		protected override void ExecuteCore(System.Threading.CancellationToken token)
		{
			Argument.VerifyNotNull<string>(this.DatabaseName, "DatabaseName");
			// Both lists are cleared first so that rows from an earlier refresh do not mix with
			// the new ones.
			this.GetService().GetTaskContext().GetFragmentedIndexes().Clear();
			this.GetService().GetTaskContext().GetHealthyIndexes().Clear();

			var parameters = new Hashtable(1)
			{
				{ "@table_name", this.GetTableName() }
			};
			// The lock context is resolved from the container of the connection's provider, bound
			// to DatabaseName and given the ReadUncommitedConnectionLocker before the query runs.
			var lockContext = ((Devart.Shell.IIocContainer)ServiceManager.GetContainer(this.GetService().GetTaskContext().GetConnectionInfo().GetConnection().Provider)).Resolve<Devart.SytaTor.LockConnectionContext>()
				.SetDatabase(DatabaseName, this.GetService().GetTaskContext().GetConnectionInfo().GetConnection())
				.AddLockers(new string[] { "ReadUncommitedConnectionLocker" });

			QueryHelper.ExecuteReader(this.GetService().GetTaskContext().GetConnectionInfo().GetConnection(), FragmentationQuery, lockContext, parameters, reader => this.LoadIndexes(reader, token));
			// Sorting builds new lists with OrderBy's default string comparison and stores them
			// back, replacing the list objects that were filled above.
			this.GetService().GetTaskContext().SetFragmentedIndexes(this.GetService().GetTaskContext().GetFragmentedIndexes().OrderBy((IndexInfo index) => index.SchemaName).ThenBy((IndexInfo index) => index.ParentName).ThenBy((IndexInfo index) => index.IndexName).ToList<IndexInfo>());
			this.GetService().GetTaskContext().SetHealthyIndexes(this.GetService().GetTaskContext().GetHealthyIndexes().OrderBy((IndexInfo index) => index.SchemaName).ThenBy((IndexInfo index) => index.ParentName).ThenBy((IndexInfo index) => index.IndexName).ToList<IndexInfo>());
			token.ThrowIfCancellationRequested();
			return;
		}
	}
}
