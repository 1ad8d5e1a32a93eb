/*
 * Runs four index manager operations: fragmentation refresh, database update, script generation
 * and CSV export. Each runs as a task built on one shared OperationContext. Every public operation
 * follows the same pattern: create the task, tag an IndexTaskProgress with its stage, report
 * Started and run with the caller's token. It then reports Completed, or on any exception reports
 * Failed with that exception and rethrows it. The progress listener and error provider live in the
 * context, so they must be set before an operation starts for it to see its Started event.
 * GetReason supplies the reason text for report rows.
 */
using Devart.SytaTor;
using Devart.SytaTor.IndexManager;
using Devart.SytaTor.SqlServer;
using Devart.Shell;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Threading;

namespace IndexManagement
{
    internal class IndexOperationRunner : IIndexManagerController
    {
        private OperationContext context;

        public IndexOperationRunner(IndexManagerModel managerContext)
        {
            // The model passed here is what GetServerInfo returns, so callers and tasks share the
            // same instance.
            context = new OperationContext(managerContext);
        }

        public IndexManagerModel GetServerInfo()
        {
            return context.GetModel();
        }

        public IErrorProvider GetErrorProvider()
        {
            return context.GetErrorProvider();
        }

        public void SetErrorProvider(IErrorProvider errorProvider)
        {
            context.SetErrorProvider(errorProvider);
        }

        public ITaskProgressListener GetProgressListener()
        {
            return context.GetController();
        }

        public void SetController(ITaskProgressListener listener)
        {
            context.SetController(listener);
        }

        public void Refresh(CancellationToken token)
        {
            FragmentationLoadTask action = new FragmentationLoadTask(context);
            // The refresh task receives the selected database name and, through SetTableName, the
            // connection's id.
            action.DatabaseName = GetServerInfo().GetConnection().DatabaseName;
            action.SetTableName(GetServerInfo().GetConnection().GetConnectionId());
            IndexTaskProgress taskInfo = new IndexTaskProgress();
            taskInfo.SetStage(DatabaseAction.Refresh);
            ReportStarted(taskInfo);
            try
            {
                action.Run(token);
            }
            catch (Exception ex)
            {
                ReportFailed(taskInfo, ex);
                // A bare throw keeps the original exception and stack for the caller after the
                // Failed event has been sent.
                throw;
            }

            ReportCompleted(taskInfo);
        }

        public void UpdateDatabases(IList<IndexItem> indexes, CancellationToken token)
        {
            UpdateDatabaseJob action = new UpdateDatabaseJob(context, indexes);
            IndexTaskProgress taskInfo = new IndexTaskProgress();
            taskInfo.SetStage(DatabaseAction.UpdateDatabase);
            ReportStarted(taskInfo);
            try
            {
                action.Run(token);
            }
            catch (Exception ex)
            {
                ReportFailed(taskInfo, ex);
                throw;
            }

            ReportCompleted(taskInfo);
        }

        public string GenerateScript(IList<IndexItem> indexes, CancellationToken token)
        {
            ScriptGenerationTask action = new ScriptGenerationTask(context, indexes);
            IndexTaskProgress taskInfo = new IndexTaskProgress();
            taskInfo.SetStage(DatabaseAction.GetScript);
            ReportStarted(taskInfo);
            try
            {
                action.Run(token);
            }
            catch (Exception ex)
            {
                ReportFailed(taskInfo, ex);
                throw;
            }

            ReportCompleted(taskInfo);
            // The script is read only after a successful run. A failure rethrows before reaching
            // this line.
            return action.GetScript();
        }

        public void ExportTable(string filePath, DataTable dataTable, CancellationToken token)
        {
            CsvExportTask exportDataToCsv = new CsvExportTask(context, filePath, dataTable);
            var exportAction = new IndexTaskProgress();
            exportAction.SetStage(DatabaseAction.ExportToCsv);
            IndexTaskProgress taskInfo = exportAction;
            ReportStarted(taskInfo);
            try
            {
                exportDataToCsv.Run(token);
            }
            catch (Exception ex)
            {
                ReportFailed(taskInfo, ex);
                throw;
            }

            ReportCompleted(taskInfo);
        }

        private void ReportStarted(IndexTaskProgress e)
        {
            e.SetStatus(TaskState.Started);
            NotifyProgress(e);
        }

        private void ReportFailed(IndexTaskProgress e, Exception t)
        {
            e.SetStatus(TaskState.Failed);
            e.SetException(t);
            NotifyProgress(e);
        }

        private void ReportCompleted(IndexTaskProgress e)
        {
            e.SetStatus(TaskState.Completed);
            NotifyProgress(e);
        }

        private void NotifyProgress(IndexTaskProgress e)
        {
            // The listener is optional and is fetched from the context on each report. With none
            // set, operations run without progress output.
            if (GetProgressListener() != null)
            {
                GetProgressListener().OnTaskProgress(e);
            }
        }

        /// <summary>
        /// Builds the reason text from the action and the thresholds. Rebuild and Reorganize report
        /// fragmentation at or above their own threshold. None reports fragmentation below the
        /// reorganize threshold, or the page-count limit for indexes under MinimumIndexSize pages.
        /// Any other action throws.
        /// </summary>
        internal static string GetReason(IndexItem index, IndexManagerOptions options)
        {
            switch (index.ActionType)
            {
                case IndexOperation.Rebuild:
                    // With named arguments, arg0 is the comparison sign and arg1 the threshold
                    // text, formatted with the current culture.
                    return string.Format(arg1: options.RebuildThreshold.ToString(), provider: CultureInfo.CurrentCulture, format: SqlIndexManagerSR.ReasonFragmantation, arg0: ">=");
                case IndexOperation.Reorganize:
                    return string.Format(arg1: options.ReorganizeThreshold.ToString(), provider: CultureInfo.CurrentCulture, format: SqlIndexManagerSR.ReasonFragmantation, arg0: ">=");
                case IndexOperation.None:
                    // Example: with MinimumIndexSize 1000, a 400-page index gets the pages-count
                    // reason with "<" and 1000. A 5000-page index gets the fragmentation reason
                    // with "<" and the reorganize threshold.
                    if (index.IndexSizePages >= options.MinimumIndexSize)
                    {
                        return string.Format(arg1: options.ReorganizeThreshold.ToString(), provider: CultureInfo.CurrentCulture, format: SqlIndexManagerSR.ReasonFragmantation, arg0: "<");
                    }

                    return string.Format(arg1: options.MinimumIndexSize.ToString(), provider: CultureInfo.CurrentCulture, format: SqlIndexManagerSR.ReasonPagesCount, arg0: "<");
                default:
                    throw new NotSupportedException(index.ActionType.ToString());
            }
        }
    }
}
