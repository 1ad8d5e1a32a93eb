/*
 * Turns a sequence of index items into a DataTable used for the console table and the report
 * export. Columns are created under internal names so rows can be filled by key, then renamed to
 * their localized captions at the end. Two numeric values are truncated rather than rounded, and
 * the reason text comes from IndexOperationRunner.GetReason.
 */
using Devart.SytaTor;
using Devart.SytaTor.IndexManager;
using Devart.SytaTor.SqlServer;
using Devart.Shell;
using System;
using System.Collections.Generic;
using System.Data;

namespace IndexManagement
{
    internal static class IndexReportTable
    {
        public static DataTable BuildReportTable(IEnumerable<IndexItem> indexes, IndexManagerOptions options)
        {
            // Maps each internal column name to its caption. Every column added below needs an
            // entry here, or the rename loop throws KeyNotFoundException.
            Dictionary<string, string> columnCaptions = new Dictionary<string, string>
            {
                {
                    "ActionType",
                    SqlIndexManagerSR.ColumnFixType
                },
                {
                    "IndexName",
                    SqlIndexManagerSR.ColumnIndexName
                },
                {
                    "ParentName",
                    SqlIndexManagerSR.ColumnOwnerObjectName
                },
                {
                    "IndexType",
                    SqlIndexManagerSR.ColumnIndexType
                },
                {
                    "IndexSizePages",
                    SqlIndexManagerSR.ColumnIndexSizePages
                },
                {
                    "IndexSizeMb",
                    SqlIndexManagerSR.ColumnIndexSizeMb
                },
                {
                    "PartitionNumber",
                    SqlIndexManagerSR.ColumnPartitionNumber
                },
                {
                    "PartitionRowCount",
                    SqlIndexManagerSR.ColumnRowsInPartition
                },
                {
                    "IndexFragmentation",
                    SqlIndexManagerSR.ColumnFragmentation
                },
                {
                    "Reason",
                    SqlIndexManagerSR.ColumnReasonToFix
                },
                {
                    "Result",
                    SqlIndexManagerSR.ColumnResult
                }
            };
            // Resolved from the SQL provider container on every call. It combines the database and
            // parent names into the ParentName cell.
            var schemaObjectNameConverter = ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<ISchemaObjectNameConverter>();
            var dataTable = new DataTable("dtExport");
            dataTable.Columns.Add(new DataColumn("ActionType", typeof(string)));
            dataTable.Columns.Add(new DataColumn("IndexName", typeof(string)));
            dataTable.Columns.Add(new DataColumn("ParentName", typeof(string)));
            dataTable.Columns.Add(new DataColumn("IndexType", typeof(string)));
            dataTable.Columns.Add(new DataColumn("IndexSizePages", typeof(long)));
            dataTable.Columns.Add(new DataColumn("IndexSizeMb", typeof(double)));
            dataTable.Columns.Add(new DataColumn("IndexFragmentation", typeof(double)));
            dataTable.Columns.Add(new DataColumn("PartitionNumber", typeof(int)));
            dataTable.Columns.Add(new DataColumn("PartitionRowCount", typeof(long)));
            dataTable.Columns.Add(new DataColumn("Reason", typeof(string)));
            // Rows keep the input order. An empty sequence yields a table with all columns and no
            // rows.
            foreach (IndexItem index in indexes)
            {
                var dataRow = dataTable.NewRow();
                // Only Rebuild gets the rebuild caption. Any other action, None included, is
                // labelled as reorganize.
                dataRow["ActionType"] = index.ActionType == IndexOperation.Rebuild ? SqlIndexManagerSR.ActionRebuild : SqlIndexManagerSR.ActionReorganize;
                dataRow["IndexName"] = index.IndexName;
                dataRow["ParentName"] = schemaObjectNameConverter.Build(index.GetDatabaseName(), index.ParentName);
                dataRow["IndexType"] = index.IndexType;
                dataRow["IndexSizePages"] = index.IndexSizePages;
                dataRow["IndexSizeMb"] = TruncateValue(index.IndexSizeMb, "IndexSizeMb");
                dataRow["IndexFragmentation"] = TruncateValue(index.IndexFragmentation, "IndexFragmentation");
                dataRow["PartitionNumber"] = index.PartitionNumber;
                dataRow["PartitionRowCount"] = index.PartitionRowCount;
                dataRow["Reason"] = IndexOperationRunner.GetReason(index, options);
                dataTable.Rows.Add(dataRow);
            }

            // Renaming only after the rows are filled lets the assignments above use the internal
            // names. The captions must be distinct, since DataTable rejects duplicate column
            // names.
            foreach (DataColumn column in dataTable.Columns)
            {
                column.ColumnName = columnCaptions[column.ColumnName];
            }

            return dataTable;
        }

        /// <summary>
        /// Cuts the value to 3 decimals for IndexSizeMb and 2 for IndexFragmentation, and throws
        /// for other column names. For example, 12.34567 MB becomes 12.345 and 37.999 becomes
        /// 37.99, because Math.Truncate drops the remainder toward zero.
        /// </summary>
        private static double TruncateValue(double value, string columnName)
        {
            int digits;
            switch (columnName)
            {
                case "IndexSizeMb":
                    digits = 3;
                    break;

                case "IndexFragmentation":
                    digits = 2;
                    break;

                default:
                    throw new ArgumentException($"Truncate value for column '{columnName}' is unsupported");
            }

            double num = Math.Pow(10.0, digits);
            return Math.Truncate(value * num) / num;
        }
    }
}
