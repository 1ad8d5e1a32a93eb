/*
 * Runs as a background task that applies the chosen index fixes to the database, executing one
 * script from IndexScriptBuilder per index over a single locked connection. Each index produces
 * two progress reports: Started before its script, then Completed or Failed after it. Cancellation
 * is checked after opening, before the loop and before each index. The lock is released in a
 * finally block on every exit path once it has been taken.
 */
using System.Collections.Generic;
using System.Threading;
using Devart.SytaTor;
using Devart.SytaTor.Data;
using System;
using Devart.SytaTor.Utils;
using Devart.Shell;

namespace IndexManagement
{
    /// <summary>
    /// Represent task to fix indexes to database
    /// </summary>
    internal class UpdateDatabaseJob : BackgroundTask
    {
        private IList<IndexItem> indexes;

        public UpdateDatabaseJob(OperationContext context, IList<IndexItem> indexes) : base(context)
        {
            Indexes = indexes;
        }

        private IList<IndexItem> Indexes
        {
            get { return indexes; }
            set { indexes = value; }
        }

        protected override void Execute(CancellationToken cancellationToken)
        {
            GetContext().GetModel().GetConnection().GetDataConnection().Open();
            cancellationToken.ThrowIfCancellationRequested();
            var container = ServiceManager.GetContainer(GetContext().GetModel().GetConnection().GetDataConnection().Provider);
            // The lock is taken with a context set to the model's database name, and it is
            // released by the outer finally.
            var connection = GetContext().GetModel().GetConnection().GetDataConnection().LockConnection(container.Resolve<LockConnectionContext>(container).SetDatabase(GetContext().GetModel().GetConnection().DatabaseName));
            try
            {
                using (IDbCommandExtension command = GetContext().GetModel().GetConnection().GetDataConnection().CreateCommand(string.Empty))
                {
                    command.Connection = connection;
                    cancellationToken.ThrowIfCancellationRequested();
                    foreach (var index in Indexes)
                    {
                        cancellationToken.ThrowIfCancellationRequested();
                        IndexTaskProgress item = null;
                        item = new IndexTaskProgress();
                        item.SetStage(DatabaseAction.UpdateDatabase);
                        item.SetIndex(index);
                        item.SetStatus(TaskState.Started);
                        ReportProgress(item);
                        string sqlscript = IndexScriptBuilder.BuildAlterIndexScript(index, GetContext().GetModel().GetConnection().GetDataConnection().ServerInformation, GetContext().GetContainer().Resolve<ISchemaObjectNameConverter>(), GetContext().GetModel().GetOptions(), false, true);
                        try
                        {
                            QueryHelper.ExecuteNonQuery(command, sqlscript);
                            item.SetStatus(TaskState.Completed);
                        }
                        catch (Exception ex)
                        {
                            item.SetStatus(TaskState.Failed);
                            item.SetException(ex);
                            // When the error report service treats an exception as a message
                            // exception, the failure stays on the progress item and the loop moves
                            // on to the next index. Any other exception ends the whole job once
                            // the Failed report has gone out.
                            if (!ServiceManager.GetService<IErrorReportService>().IsMessageException(this, ex))
                                throw;
                        }
                        finally
                        {
                            // Runs on success and failure alike, so even a rethrown exception
                            // first reaches listeners as a Failed item.
                            ReportProgress(item);
                        }
                    }
                }
            }
            finally
            {
                GetContext().GetModel().GetConnection().GetDataConnection().UnlockConnection(connection);
            }
        }
    }
}
