/*
 * Builds one T-SQL ALTER INDEX statement for an index item from its action, its IsChecked flag and
 * the server version number. Reorganize gets a LOB_COMPACTION option. Rebuild gets SORT_IN_TEMPDB
 * and, depending on the flag and the version, ONLINE plus a fixed set of extra options. Names pass
 * through the supplied converter with ValidateOptions.Quoted, and GO can be appended as a batch
 * separator.
 */
using Devart.SytaTor;
using Devart.SytaTor.IndexManager;
using Devart.Shell;
using System;
using System.Globalization;
using System.Text;

namespace IndexManagement
{
    internal static class IndexScriptBuilder
    {
        public static string BuildAlterIndexScript(IndexItem index, IServerInformation serverInfo, ISchemaObjectNameConverter nameConverter, IndexManagerOptions options, bool appendGo, bool lobCompaction = true)
        {
            StringBuilder stringBuilder = new StringBuilder();
            string text = nameConverter.Validate(index.IndexName, ValidateOptions.Quoted, null);
            string text2 = nameConverter.Validate(index.ParentName, ValidateOptions.Quoted, null);
            string text3 = nameConverter.Validate(index.GetDatabaseName(), ValidateOptions.Quoted, null);
            // The argument order puts the database before the parent, giving ALTER INDEX index ON
            // database.parent.
            stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "ALTER INDEX {0} ON {1}.{2} ", text, text3, text2);
            switch (index.ActionType)
            {
                case IndexOperation.Reorganize:
                    {
                        stringBuilder.Append("REORGANIZE");
                        // When IsChecked is set, the statement targets the item's PartitionNumber.
                        // Otherwise no PARTITION clause is added.
                        if (index.IsChecked)
                        {
                            stringBuilder.AppendFormat(" PARTITION = {0}", index.PartitionNumber.ToString());
                        }

                        stringBuilder.AppendLine();
                        stringBuilder.AppendFormat(" WITH\r\n({0})", string.Format("LOB_COMPACTION = {0}", lobCompaction ? "ON" : "OFF"));
                        break;
                    }
                case IndexOperation.Rebuild:
                    {
                        stringBuilder.Append("REBUILD");
                        if (index.IsChecked)
                        {
                            stringBuilder.AppendFormat(" PARTITION = {0}", index.PartitionNumber.ToString());
                        }
                        else if (serverInfo.ServerVersionNumber >= 10000000)
                        {
                            stringBuilder.AppendFormat(" PARTITION = {0}", "ALL");
                        }

                        stringBuilder.AppendLine();
                        StringBuilder stringBuilder2 = new StringBuilder();
                        stringBuilder2.AppendFormat("SORT_IN_TEMPDB = {0}", options.SortInTempdb ? "ON" : "OFF");
                        // ONLINE is always written when IsChecked is clear. When IsChecked is set,
                        // it is written only if ServerVersionNumber is at least 12000000. Its
                        // value is ON only when options.Online is set and the index is enabled.
                        if (!index.IsChecked || serverInfo.ServerVersionNumber >= 12000000)
                        {
                            stringBuilder2.Append(", ");
                            stringBuilder2.AppendFormat("ONLINE = {0}", (options.Online && index.IsEnabled) ? "ON" : "OFF");
                        }

                        // Example: with IsChecked clear, version 11000000, SortInTempdb on and
                        // Online off, the result is REBUILD PARTITION = ALL, then WITH
                        // (SORT_IN_TEMPDB = ON, ONLINE = OFF, PAD_INDEX = OFF,
                        // STATISTICS_NORECOMPUTE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS =
                        // ON).
                        if (!index.IsChecked)
                        {
                            stringBuilder2.Append(", ");
                            stringBuilder2.Append("PAD_INDEX = OFF");
                            stringBuilder2.Append(", ");
                            stringBuilder2.Append("STATISTICS_NORECOMPUTE = OFF");
                            stringBuilder2.Append(", ");
                            stringBuilder2.Append("ALLOW_ROW_LOCKS = ON");
                            stringBuilder2.Append(", ");
                            stringBuilder2.Append("ALLOW_PAGE_LOCKS = ON");
                        }

                        stringBuilder.AppendFormat(" WITH\r\n({0})", stringBuilder2);
                        break;
                    }
                // IndexOperation.None and any other action throw, so only Rebuild or Reorganize
                // items can be scripted.
                default:
                    throw new ArgumentException(string.Format("Invalid index action type '{0}'", index.ActionType));
            }

            if (appendGo)
            {
                stringBuilder.AppendLine();
                stringBuilder.Append("GO");
            }

            return stringBuilder.ToString();
        }
    }
}
