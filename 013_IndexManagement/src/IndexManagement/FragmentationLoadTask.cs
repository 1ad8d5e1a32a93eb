using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Threading;
using Devart.ComponentModel;
using Devart.SytaTor;
using Devart.SytaTor.IndexManager;
using Devart.SytaTor.Utils;
using Devart.Shell;


namespace IndexManagement
{
    /// <summary>
    /// Loads fragmentation of leaf-level in-row data of enabled clustered and nonclustered indexes
    /// on tables and views, and splits them into fragmented and skipped lists.
    /// </summary>
    class FragmentationLoadTask : BackgroundTask
    {
        private static readonly string FragmentationQuery = "SET @table_id = CASE @table_id WHEN NULL THEN NULL ELSE OBJECT_ID(@table_name) END;\r\nSET @db_id = DB_ID();\r\n\r\nSELECT\r\n      SCHEMA_NAME(o.[schema_id]) AS [schema_name]\r\n    , o.name AS parent_name\r\n    , o.[type] AS parent_type\r\n    , i.name\r\n    , i.type_desc\r\n    , s.avg_fragmentation_in_percent\r\n    , s.page_count\r\n    , p.partition_number\r\n    , p.[rows]\r\n    , ISNULL(lob.is_lob_legacy, 0) AS is_lob_legacy\r\n    , ISNULL(lob.is_lob, 0) AS is_lob\r\n    , CASE WHEN ds.[type] = 'PS' THEN 1 ELSE 0 END AS is_partitioned\r\nFROM sys.dm_db_index_physical_stats(@db_id, @table_id, NULL, NULL, NULL) s\r\nJOIN sys.partitions p ON s.[object_id] = p.[object_id] AND s.index_id = p.index_id AND s.partition_number = p.partition_number\r\nJOIN sys.indexes i ON i.[object_id] = s.[object_id] AND i.index_id = s.index_id\r\nLEFT JOIN (\r\n    SELECT\r\n          c.[object_id]\r\n        , index_id = ISNULL(i.index_id, 1)\r\n        , is_lob_legacy = MAX(CASE WHEN c.system_type_id IN (34, 35, 99) THEN 1 END)\r\n        , is_lob = MAX(CASE WHEN c.max_length = -1 THEN 1 END)\r\n    FROM sys.columns c\r\n    LEFT JOIN sys.index_columns i ON c.[object_id] = i.[object_id] AND c.column_id = i.column_id AND i.index_id > 0\r\n    WHERE c.system_type_id IN (34, 35, 99)\r\n        OR c.max_length = -1\r\n    GROUP BY c.[object_id], i.index_id\r\n) lob ON lob.[object_id] = i.[object_id] AND lob.index_id = i.index_id\r\nJOIN sys.objects o ON o.[object_id] = i.[object_id]\r\nJOIN sys.data_spaces ds ON i.data_space_id = ds.data_space_id\r\nWHERE i.[type] IN (1, 2)\r\n    AND i.is_disabled = 0\r\n    AND i.is_hypothetical = 0\r\n    AND s.index_level = 0\r\n    AND s.alloc_unit_type_desc = 'IN_ROW_DATA'\r\n    AND o.[type] IN ('U', 'V');";

        private string databaseName;

        private string tableName;

        public FragmentationLoadTask(OperationContext context)
            : base(context)
        {
        }

        public string DatabaseName
        {
            get
            {
                return databaseName;
            }
            set
            {
                databaseName = value;
            }
        }

        public string GetTableName()
        {
            return tableName;
        }

        public void SetTableName(string value)
        {
            tableName = value;
        }

        protected override void Execute(CancellationToken cancellationToken)
        {
            // The database name is required; the table name may be null.
            Argument.VerifyNotNull(DatabaseName, "DatabaseName");
            // Both lists are cleared first so a rescan never keeps results from an earlier run.
            GetContext().GetModel().GetFragmentedIndexes().Clear();
            GetContext().GetModel().GetSkippedIndexes().Clear();
            // The query SETs @table_id and @db_id before it reads them, so they come as int
            // parameters whose values it replaces.
            Hashtable hashtable = new Hashtable(3) { { "@table_name", GetTableName() }, { "@table_id", 0 }, { "@db_id", 0 } };
            // The query runs under the read-uncommitted locker on the chosen database.
            LockConnectionContext lockConnectionContext = ServiceManager.GetContainer(GetContext().GetModel().GetConnection().GetDataConnection().Provider).Resolve<LockConnectionContext>().SetDatabase(DatabaseName, GetContext().GetModel().GetConnection().GetDataConnection()).AddLockers("ReadUncommitedConnectionLocker");
            QueryHelper.ExecuteReader(GetContext().GetModel().GetConnection().GetDataConnection(), FragmentationQuery, lockConnectionContext, hashtable, delegate (IDataReader reader)
            {
                while (reader.Read())
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    IndexItem item = new IndexItem();
                    // The schema name is stored through SetDatabaseName; the sort below orders by
                    // this value first.
                    item.SetDatabaseName(reader.GetString(reader.GetOrdinal("schema_name")));
                    item.ParentName = reader.GetString(reader.GetOrdinal("parent_name"));
                    item.SetIndexName(reader.GetString(reader.GetOrdinal("name")));
                    item.SetIndexType(reader.GetString(reader.GetOrdinal("type_desc")));
                    string parentType = reader.GetString(reader.GetOrdinal("parent_type")).Trim();
                    // The query returns only 'U' and 'V' parents; any other type throws and ends
                    // the load.
                    item.ParentType = parentType switch
                    {
                        "U" => "Table",
                        "V" => "View",
                        _ => throw new ArgumentException(string.Format("Invalid parent type: '{0}'", parentType), "parentType"),
                    };
                    item.SetIndexFragmentation(reader.GetDouble(reader.GetOrdinal("avg_fragmentation_in_percent")));
                    item.SetIndexSizePages(reader.GetInt64(reader.GetOrdinal("page_count")));
                    item.PartitionNumber = reader.GetInt32(reader.GetOrdinal("partition_number"));
                    item.SetPartitionRowCount(reader.GetInt64(reader.GetOrdinal("rows")));
                    // The checkbox starts set only for indexes on a partition scheme.
                    item.SetIsChecked(reader.GetBoolean(reader.GetOrdinal("is_partitioned")));
                    bool @boolean = reader.GetBoolean(reader.GetOrdinal("is_lob_legacy"));
                    bool boolean2 = reader.GetBoolean(reader.GetOrdinal("is_lob"));
                    IServerInformation serverInformation = GetContext().GetModel().GetConnection().GetDataConnection().ServerInformation;
                    var engineNumber = ((IPropertyProvider)serverInformation).GetProperty("ServerEngineNumber");
                    // Enabled only when the index has no legacy large-object columns, the engine
                    // number is 3, and any max-length column is on server version 11001440 or
                    // later.
                    item.SetIsEnabled(!@boolean && (int)engineNumber == 3 && (!boolean2 || serverInformation.ServerVersionNumber >= 11001440));
                    // Both limits must hold. With the defaults, 500 pages at 25% is a Reorganize,
                    // at 40% a Rebuild; 50 pages at 90% is skipped.
                    if (item.IndexSizePages >= GetContext().GetModel().GetOptions().MinimumIndexSize && item.IndexFragmentation >= (double)GetContext().GetModel().GetOptions().ReorganizeThreshold)
                    {
                        // A value equal to the rebuild threshold counts as Rebuild, so 30.0% is
                        // rebuilt with the defaults.
                        item.ActionType = ((!(item.IndexFragmentation >= (double)GetContext().GetModel().GetOptions().RebuildThreshold)) ? IndexOperation.Reorganize : IndexOperation.Rebuild);
                        GetContext().GetModel().GetFragmentedIndexes().Add(item);
                    }
                    else
                    {
                        item.ActionType = IndexOperation.None;
                        GetContext().GetModel().GetSkippedIndexes().Add(item);
                    }
                }
            });
            // Sorted lists replace the collected ones, ordered by schema, parent and index name.
            GetContext().GetModel().SetFragmentedIndexes(GetContext().GetModel().GetFragmentedIndexes().OrderBy((IndexItem index) => index.GetDatabaseName())
            .ThenBy((IndexItem index) => index.ParentName).ThenBy((IndexItem index) => index.IndexName)
            .ToList());
            GetContext().GetModel().SetSkippedIndexes(GetContext().GetModel().GetSkippedIndexes().OrderBy((IndexItem index) => index.GetDatabaseName())
            .ThenBy((IndexItem index) => index.ParentName).ThenBy((IndexItem index) => index.IndexName)
            .ToList());
            cancellationToken.ThrowIfCancellationRequested();
        }
    }
}
