/*
 * Connects a grid view to an IndexOperationRunner. It analyzes the indexes of one connection,
 * splits them into a table of rows that need action and a table of rows that need none, and runs
 * fixes, script generation and CSV export for the checked rows. Each job runs as a single
 * background Task, one at a time, and its continuations are posted back to the UI synchronization
 * context. The runner, the current Task and its CancellationTokenSource are shared state that
 * Initialize replaces, so Initialize has to come before Refresh and the other jobs. While a fix
 * runs, the runner reports back through OnTaskProgress, which updates the matching row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Devart.ComponentModel;
using Devart.SytaTor;
using Devart.SytaTor.IndexManager;
using Devart.SytaTor.IndexManager.CommandLineSettingsEditor;
using Devart.SytaTor.IndexManager.ConsoleMode;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.UI.CommandLineSettingsEditor;
using Devart.Shell;
using Devart.Shell.Common.Utils;

namespace IndexManagement
{
    /// <summary>
    /// Receives per-item progress from the runner, which is given this instance through
    /// SetController in Initialize.
    /// </summary>
    internal class IndexManagerPresenter : ITaskProgressListener
    {
        /// <summary>
        /// Created anew by each Initialize. Most code reads it through Manager, but BatchExport,
        /// CheckServerSupport and ShowCommandLineSettings use the field directly.
        /// </summary>
        private IndexOperationRunner manager;
        private IndexManagerView view;
        /// <summary>
        /// Resolved in Initialize and used by FillTable to build the displayed owner name, so
        /// FillTable depends on Initialize having run.
        /// </summary>
        private ISchemaObjectNameConverter objectNameConverter;
        /// <summary>
        /// The job last started by ActualParamsForControllerThread; IsBusy is derived from it.
        /// </summary>
        private Task processControllerThread;
        /// <summary>
        /// Created for each job, then disposed and set to null by that same job's completion
        /// continuation. It is never null while IsBusy is true, which is why CancelRefresh checks
        /// IsBusy before using it.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;
        private bool isIdeMode;
        /// <summary>
        /// A private clone of the shared option group, so edits here do not change the global
        /// options. It reaches the model only in Initialize.
        /// </summary>
        private IndexManagerOptions options = (IndexManagerOptions) ((ICloneable) ServiceManager.Options.GetOptionGroup("SqlIndexManagerOptions")).Clone();
        /// <summary>
        /// Rows for fragmented indexes. It is the only table with Checked, Result and Exception
        /// columns, so checking, fixing and progress all work on it.
        /// </summary>
        private DataTable dtActionRequired = new DataTable("dtActionRequired");
        /// <summary>
        /// Rows for skipped indexes; these are shown only and are never checked or fixed.
        /// </summary>
        private DataTable dtNoActionRequired = new DataTable("dtNoActionRequired");
        /// <summary>
        /// Maps column names to grid captions; Checked, ParentType, IndexItemInstance and Exception
        /// have no entry.
        /// </summary>
        private Dictionary<string, string> columnCaptions = new Dictionary<string, string>()
        {
            { "ActionType", SqlIndexManagerSR.ColumnFixType },
            { "IndexName", SqlIndexManagerSR.ColumnIndexName },
            { "ParentName", SqlIndexManagerSR.ColumnOwnerObjectName },
            { "IndexType", SqlIndexManagerSR.ColumnIndexType },
            { "IndexSizePages", SqlIndexManagerSR.ColumnIndexSizePages },
            { "IndexSizeMb", SqlIndexManagerSR.ColumnIndexSizeMb },
            { "PartitionNumber", SqlIndexManagerSR.ColumnPartitionNumber },
            { "PartitionRowCount", SqlIndexManagerSR.ColumnRowsInPartition },
            { "IndexFragmentation", SqlIndexManagerSR.ColumnFragmentation },
            { "Reason", SqlIndexManagerSR.ColumnReasonToFix },
            { "Result", SqlIndexManagerSR.ColumnResult }
        };

        /// <summary>
        /// The view must be set before CreateDataTableColumns, which binds both tables to it. The
        /// runner is not created here, only in Initialize.
        /// </summary>
        public IndexManagerPresenter(IndexManagerView view)
        {
            Argument.VerifyNotNull(view, nameof(view));
            this.view = view;
            this.IsIdeMode = ServiceManager.Shell.IdeType == IdeType.VS2008Integrated;

            this.CreateDataTableColumns();
        }

        public bool IsIdeMode
        {
            get => this.isIdeMode;
            private set => this.isIdeMode = value;
        }

        /// <summary>
        /// True from the start of a job until its main Task finishes; its continuations may still
        /// be pending after this turns false.
        /// </summary>
        public bool IsBusy => this.processControllerThread != null && !this.processControllerThread.IsCompleted;

        public int ActionRowCount => this.dtActionRequired.Rows.Count;

        public int NoActionRowCount => this.dtNoActionRequired.Rows.Count;

        /// <summary>
        /// Counts checked rows of the action table only.
        /// </summary>
        public int CheckedItemCount => this.GetSelectedIndexes().Count;

        /// <summary>
        /// This and HasCheckedItems go through the view's row enumeration rather than the tables,
        /// and stop at the first matching row.
        /// </summary>
        public bool HasAnyItems => this.GetAllIndexes().Any();

        public bool HasCheckedItems => this.GetCheckedIndexes().Any();

        /// <summary>
        /// Expects Initialize to have created the runner; every job body and most continuations
        /// reach it through here.
        /// </summary>
        private IndexOperationRunner Manager
        {
            get
            {
                Argument.VerifyNotNull(this.manager, "manager");
                return this.manager;
            }
        }

        /// <summary>
        /// Stores a clone, so later changes by the caller do not leak in. The current runner keeps
        /// the options it was given; the new ones reach a model only at the next Initialize.
        /// </summary>
        public void SetOptions(IndexManagerOptions options)
        {
            this.options = (IndexManagerOptions) options.Clone();
        }

        /// <summary>
        /// Swaps in a runner for a new connection. It cancels any running job, waits for it,
        /// removes the old runner's errors from the error list and disposes it, then builds a new
        /// model and runner with the current options.
        /// </summary>
        public void Initialize(IConnectionContext link, IErrorProvider errorProvider)
        {
            Argument.VerifyNotNull(link, "link");
            this.objectNameConverter = ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<ISchemaObjectNameConverter>();

            this.CancelRefresh();

            // Waits for the cancelled job to end, so the runner is not disposed under it.
            if (this.IsBusy)
            {
                try
                {
                    // Wait rethrows a faulted or cancelled job as AggregateException. It is
                    // ignored here; a fault has already been routed to the failure continuation.
                    this.processControllerThread.Wait();
                }
                catch (AggregateException)
                {
                }
            }

            if (this.manager != null)
            {
                if (this.manager.GetErrorProvider() != null)
                    ServiceManager.ErrorList.RemoveErrors(this.manager.GetErrorProvider());
                this.manager.TryDispose();
            }

            IndexManagerModel model = new IndexManagerModel();
            model.SetConnection(link);
            model.SetOptions(this.options);
            this.manager = new IndexOperationRunner(model);

            // From here on, progress of fixes arrives in this presenter's OnTaskProgress.
            this.manager.SetController(this);
            this.manager.SetErrorProvider(errorProvider);
        }

        /// <summary>
        /// Finds the action-table row that holds this exact IndexItem instance (a reference
        /// comparison) and selects it. Nothing happens if the item is only in the other table or is
        /// absent.
        /// </summary>
        public void ShowItemRow(IndexItem index)
        {
            for (int i = 0; i < dtActionRequired.Rows.Count; i++)
            {
                if (dtActionRequired.Rows[i]["IndexItemInstance"] == index)
                {
                    this.view.SelectRowAt(i);
                    return;
                }
            }
        }

        public void ShowSettingsDialog()
        {
            using (var optionsDialog = new IndexManagerOptionsDialog(this))
            {
                optionsDialog.LoadOptions(this.options);
                optionsDialog.ShowDialog();
            }
        }

        public void Refresh()
        {
            if (this.Manager.GetErrorProvider() != null)
                ServiceManager.ErrorList.RemoveErrors(this.Manager.GetErrorProvider());

            // The job checks server support and then refreshes the runner. Only on success are
            // both tables refilled on the UI thread; after any outcome the view's pending state is
            // shown.
            ActualParamsForControllerThread(this.ControllerThread_TaskAnalyzeIndexes, this.ControllerThread_OnAnalyzeCompleted, this.ControllerThread_OnAnalyzeFinished);
        }

        /// <summary>
        /// Touches only the action table, because the other table has no Checked column.
        /// </summary>
        public void SetAllChecked(bool check)
        {
            foreach (var row in dtActionRequired.Rows)
            {
                ((DataRow)row)["Checked"] = check;
            }
        }

        /// <summary>
        /// The report table is built on the calling thread from the given items before the job
        /// starts; the job itself only checks the licence and writes the file. If the save dialog
        /// is cancelled, nothing starts.
        /// </summary>
        private void BatchExport(IEnumerable<IndexItem> indexesToExport)
        {
            if (this.QueryUserForCsvFileLocation(this.manager.GetServerInfo().GetConnection().DatabaseName, out string csvFile))
            {
                DataTable exportTable = IndexReportTable.BuildReportTable(indexesToExport, this.manager.GetServerInfo().GetOptions());
                this.ActualParamsForControllerThread(() =>
                {
                    this.CheckLicense();
                    this.Manager.ExportTable(csvFile, exportTable, this.cancellationTokenSource.Token);
                });
            }
        }

        public void ExportAll()
        {
            this.BatchExport(this.GetAllIndexes());
        }

        public void ExportChecked()
        {
            this.BatchExport(this.GetCheckedIndexes());
        }

        public void FixCheckedItems()
        {
            // A snapshot taken on the UI thread before the job starts, so later checkbox changes
            // do not alter the batch.
            IList<IndexItem> checkedItems = this.GetSelectedIndexes();

            if (this.Manager.GetErrorProvider() != null)
                ServiceManager.ErrorList.RemoveErrors(this.Manager.GetErrorProvider());

            // Checked rows are set to Waiting, all other rows to Pending, and old exceptions are
            // cleared before any progress arrives; OnTaskProgress then moves each checked row on.
            foreach (DataRow row in this.dtActionRequired.Rows)
            {
                row["Result"] = checkedItems.Contains(row["IndexItemInstance"] as IndexItem) ? OperationStatus.Waiting : OperationStatus.Pending;
                row["Exception"] = null;
            }

            this.ActualParamsForControllerThread(() =>
            {
                this.CheckLicense();
                this.Manager.UpdateDatabases(checkedItems, this.cancellationTokenSource.Token);
            }, null, task =>
            {
                if (!this.view.IsDisposed)
                    this.view.ResetPending();
            });
        }

        /// <summary>
        /// scriptText is written by the job on a worker thread and read only in the success
        /// continuation, which runs on the UI context after the job ends. On failure or
        /// cancellation no editor opens, and the open call is started without being awaited.
        /// </summary>
        public void OpenScriptInEditor()
        {
            IList<IndexItem> items = this.GetSelectedIndexes();
            string scriptText = string.Empty;

            this.ActualParamsForControllerThread(() =>
            {
                this.CheckLicense();
                scriptText = this.Manager.GenerateScript(items, this.cancellationTokenSource.Token);
            }, task =>
            {
                IDataConnectionSupport connection = this.Manager.GetServerInfo().GetConnection().GetDataConnection();
                ServiceManager.Container[Constants.SqlProviderId].Resolve<IOpenDocumentProvider>()
                    .OpenSqlDocumentAsync(scriptText, connection.DataConnectionModel, this.manager.GetServerInfo().GetConnection().DatabaseName);
            });
        }

        /// <summary>
        /// Same pattern as OpenScriptInEditor, except that the generated text goes to the clipboard
        /// from the UI-context continuation.
        /// </summary>
        public void CopyScriptToClipboard()
        {
            IList<IndexItem> items = this.GetSelectedIndexes();
            string scriptText = string.Empty;

            this.ActualParamsForControllerThread(() =>
            {
                this.CheckLicense();
                scriptText = this.Manager.GenerateScript(items, this.cancellationTokenSource.Token);
            }, task => ClipboardUtils.SetDataToClipboard(scriptText, DataFormats.Text));
        }

        /// <summary>
        /// Only signals the token; it does not wait, and the runner decides when to stop.
        /// </summary>
        public void CancelRefresh()
        {
            if (this.IsBusy)
                this.cancellationTokenSource.Cancel();
        }

        /// <summary>
        /// Empties both tables but keeps their columns.
        /// </summary>
        public void ClearRows()
        {
            this.dtActionRequired.Clear();
            this.dtNoActionRequired.Clear();
        }

        /// <summary>
        /// Lazy: the view's rows are read again each time the result is enumerated.
        /// </summary>
        private IEnumerable<IndexItem> GetAllIndexes()
        {
            return this.view.EnumerateRows().Select(row => (IndexItem)row["IndexItemInstance"]);
        }

        private IEnumerable<IndexItem> GetCheckedIndexes()
        {
            return this.view.EnumerateRows()
                .Where(row => (bool)row["Checked"])
                .Select(row => (IndexItem)row["IndexItemInstance"]);
        }

        /// <summary>
        /// Reads the action table directly and returns a materialized list. Every row there has a
        /// bool in Checked because FillTable sets it to false.
        /// </summary>
        private IList<IndexItem> GetSelectedIndexes()
        {
            List<IndexItem> selectedIndexes = new List<IndexItem>();
            foreach (DataRow row in dtActionRequired.Rows)
            {
                if ((bool)row["Checked"])
                {
                    selectedIndexes.Add((IndexItem)row["IndexItemInstance"]);
                }
            }
            return selectedIndexes;
        }

        /// <summary>
        /// Starts one background job. It throws if a job is still running, makes a new token
        /// source, creates the Task with it, wires up the continuations and starts the Task. It
        /// must be called on a thread that has a SynchronizationContext, because
        /// FromCurrentSynchronizationContext throws without one.
        /// </summary>
        private void ActualParamsForControllerThread(
            Action action = null,
            Action<Task> controllerThreadProcedureOnSuccess = null,
            Action<Task> controllerThreadProcedureAfterCompletion = null)
        {
            if (IsBusy)
                throw new InvalidOperationException("Is busy");

            this.cancellationTokenSource = new CancellationTokenSource();

            // A null action becomes an empty one, so the continuations still run.
            this.processControllerThread = new Task(action ?? (() => { }), this.cancellationTokenSource.Token);

            // The success and failure continuations carry the job's token, so a cancel that comes
            // before they run also cancels them. OnlyOnRanToCompletion and OnlyOnFaulted decide
            // which of the two runs.
            if (controllerThreadProcedureOnSuccess != null)
                this.processControllerThread.ContinueWith(
                    controllerThreadProcedureOnSuccess,
                    this.cancellationTokenSource.Token,
                    TaskContinuationOptions.OnlyOnRanToCompletion,
                    TaskScheduler.FromCurrentSynchronizationContext());

            this.processControllerThread.ContinueWith(ControllerThread_OnFailed,
                this.cancellationTokenSource.Token, TaskContinuationOptions.OnlyOnFaulted,
                TaskScheduler.FromCurrentSynchronizationContext());

            // This continuation and the cleanup below have no token or condition, so they run
            // after every outcome, including cancellation.
            if (controllerThreadProcedureAfterCompletion != null)
                this.processControllerThread.ContinueWith(controllerThreadProcedureAfterCompletion,
                    TaskScheduler.FromCurrentSynchronizationContext());

            this.processControllerThread.ContinueWith(ControllerThread_OnProcessControllerThreadCompletedEvent,
                TaskScheduler.FromCurrentSynchronizationContext());

            this.processControllerThread.Start();
        }

        /// <summary>
        /// Cuts the value toward zero at a fixed number of decimals instead of rounding: 2 for
        /// fragmentation and 3 for size in MB. Any other column name throws.
        /// </summary>
        public double TruncateValue(double value, string columnName)
        {
            int round;
            switch (columnName)
            {
                case "IndexFragmentation":
                    round = 2;
                    break;
                case "IndexSizeMb":
                    round = 3;
                    break;
                default:
                    throw new ArgumentException(string.Format("Truncate value for column '{0}' is unsupported", columnName));
            }

            // For example, fragmentation 12.3456 becomes 1234.56, is truncated to 1234 and ends as
            // 12.34. A size of 257 pages, 2.0078125 MB, gives 2007.8125, then 2007, then 2.007.
            double pow10RoundOffset = Math.Pow(10, round);
            return Math.Truncate(value * pow10RoundOffset) / pow10RoundOffset;
        }

        /// <summary>
        /// Replaces the table's rows with one row per item. The column checks let the same code
        /// fill both tables, since only the action table has Checked and Result. It needs
        /// Initialize to have set the name converter and the runner.
        /// </summary>
        private void FillTable(DataTable table, IEnumerable<IndexItem> indexes)
        {
            table.Clear();

            foreach (var index in indexes)
            {
                DataRow row = table.NewRow();

                if (table.Columns.Contains("Checked"))
                    row["Checked"] = false;

                row["ActionType"] = index.ActionType;
                row["IndexName"] = index.IndexName;
                row["ParentName"] = this.objectNameConverter.Build(new string[] { index.GetDatabaseName(), index.ParentName });
                row["IndexType"] = index.IndexType;
                row["ParentType"] = index.ParentType;

                row["IndexSizePages"] = index.IndexSizePages;
                row["IndexSizeMb"] = TruncateValue(index.IndexSizeMb, "IndexSizeMb");
                row["IndexFragmentation"] = TruncateValue(index.IndexFragmentation, "IndexFragmentation");
                row["PartitionNumber"] = index.PartitionNumber;
                row["PartitionRowCount"] = index.PartitionRowCount;

                // The reason text uses the options held by the runner's server info, not
                // this.options.
                row["Reason"] = IndexOperationRunner.GetReason(index, this.Manager.GetServerInfo().GetOptions());

                if (table.Columns.Contains("Result"))
                    row["Result"] = OperationStatus.Pending;
                if (table.Columns.Contains("IndexItemInstance"))
                    row["IndexItemInstance"] = index;

                table.Rows.Add(row);
            }
        }

        /// <summary>
        /// Called once from the constructor. The grids are bound only after all columns exist, and
        /// only the action table gets Checked, Result and Exception.
        /// </summary>
        private void CreateDataTableColumns()
        {
            this.dtActionRequired.Columns.Add(new DataColumn("Checked", typeof(bool)));
            this.dtActionRequired.Columns.Add(new DataColumn("ActionType", typeof(int)));
            this.dtActionRequired.Columns.Add(new DataColumn("IndexName", typeof(string)));
            this.dtActionRequired.Columns.Add(new DataColumn("ParentName", typeof(string)));
            this.dtActionRequired.Columns.Add(new DataColumn("IndexType", typeof(string)));
            this.dtActionRequired.Columns.Add(new DataColumn("ParentType", typeof(string)));
            this.dtActionRequired.Columns.Add(new DataColumn("IndexSizePages", typeof(long)));
            this.dtActionRequired.Columns.Add(new DataColumn("IndexSizeMb", typeof(double)));
            this.dtActionRequired.Columns.Add(new DataColumn("IndexFragmentation", typeof(double)));
            this.dtActionRequired.Columns.Add(new DataColumn("PartitionNumber", typeof(int)));
            this.dtActionRequired.Columns.Add(new DataColumn("PartitionRowCount", typeof(long)));
            this.dtActionRequired.Columns.Add(new DataColumn("Reason", typeof(string)));

            this.dtActionRequired.Columns.Add(new DataColumn("Result", typeof(OperationStatus)));
            this.dtActionRequired.Columns.Add(new DataColumn("IndexItemInstance", typeof(IndexItem)));
            this.dtActionRequired.Columns.Add(new DataColumn("Exception", typeof(Exception)));

            this.dtNoActionRequired.Columns.Add(new DataColumn("ActionType", typeof(int)));
            this.dtNoActionRequired.Columns.Add(new DataColumn("IndexName", typeof(string)));
            this.dtNoActionRequired.Columns.Add(new DataColumn("ParentName", typeof(string)));
            this.dtNoActionRequired.Columns.Add(new DataColumn("IndexType", typeof(string)));
            this.dtNoActionRequired.Columns.Add(new DataColumn("ParentType", typeof(string)));
            this.dtNoActionRequired.Columns.Add(new DataColumn("IndexSizePages", typeof(long)));
            this.dtNoActionRequired.Columns.Add(new DataColumn("IndexSizeMb", typeof(double)));
            this.dtNoActionRequired.Columns.Add(new DataColumn("IndexFragmentation", typeof(double)));
            this.dtNoActionRequired.Columns.Add(new DataColumn("PartitionNumber", typeof(int)));
            this.dtNoActionRequired.Columns.Add(new DataColumn("PartitionRowCount", typeof(long)));
            this.dtNoActionRequired.Columns.Add(new DataColumn("Reason", typeof(string)));
            this.dtNoActionRequired.Columns.Add(new DataColumn("IndexItemInstance", typeof(IndexItem)));

            this.view.BindGrids(this.dtActionRequired, this.dtNoActionRequired);
            this.view.ApplyColumnCaptions(this.columnCaptions);
        }

        /// <summary>
        /// Suggests the database name, made valid as a document name, with a yyyyMMddHHmm timestamp
        /// and the .csv extension, in the application documents directory. Returns false with a
        /// null name if the dialog is not confirmed with OK.
        /// </summary>
        private bool QueryUserForCsvFileLocation(string initialFileName, out string selectedFileName)
        {
            string fileName = FileUtils.AppendTimestamp(FileUtils.ValidateDocumentName(initialFileName), true, "yyyyMMddHHmm") + ".csv";
            using (System.Windows.Forms.SaveFileDialog fileDialog = new System.Windows.Forms.SaveFileDialog())
            {
                fileDialog.InitialDirectory = RegUtils.GetApplicationDocumentsDirectory(true);
                fileDialog.FileName = fileName;
                fileDialog.Filter = GlossaryRes.CsvFileFilter;
                fileDialog.FilterIndex = 0;
                fileDialog.OverwritePrompt = true;

                // The dialog is shown modally with the view as its owner.
                if (fileDialog.ShowDialog(this.view) == DialogResult.OK)
                {
                    selectedFileName = fileDialog.FileName;
                    return true;
                }

                selectedFileName = null;
                return false;
            }
        }

        /// <summary>
        /// Runs inside the analysis job on a worker thread and opens the connection if it is
        /// closed. If the server lacks the SupportsIndexManager property, it shows a warning,
        /// marshalled through SyncInvoke when needed, and throws OperationCanceledException before
        /// the runner's refresh can begin.
        /// </summary>
        private void CheckServerSupport()
        {
            if (!this.manager.GetServerInfo().GetConnection().GetDataConnection().IsOpen)
                this.manager.GetServerInfo().GetConnection().GetDataConnection().Open();

            if (!this.manager.GetServerInfo().GetConnection().GetDataConnection().ServerInformation.IsPropertySupported("SupportsIndexManager")) {
                if (ServiceManager.SyncInvoke.InvokeRequired) {
                    ServiceManager.SyncInvoke.Invoke(new Action(() =>
                        ServiceManager.Messages.ShowWarning(ServiceManager.Windows.DialogOwner, SqlIndexManagerSR.UnsupportedServer)), null);
                } else {
                    ServiceManager.Messages.ShowWarning(ServiceManager.Windows.DialogOwner, SqlIndexManagerSR.UnsupportedServer);
                }

                throw new OperationCanceledException();
            }
        }

        /// <summary>
        /// Does nothing when the product info is not an ILicenseInfo. Every job calls it first
        /// except analysis.
        /// </summary>
        private void CheckLicense()
        {
            ILicenseInfo licenseInfo = ServiceManager.Shell.ProductInfo as ILicenseInfo;
            if (licenseInfo != null)
                licenseInfo.ValidateLicense(true);
        }

        #region Task Progress Tracking
        /// <summary>
        /// Called by the runner for each state change of an item. It finds the action-table row
        /// that holds the same instance and maps Started, Completed and Failed to InProgress, Fixed
        /// and Error; any other state throws. Items with no row are ignored.
        /// </summary>
        public void OnTaskProgress(IndexTaskProgress progressInfo)
        {
            for (int i = 0; i < this.dtActionRequired.Rows.Count; i++)
            {
                var row = this.dtActionRequired.Rows[i];
                if (row["IndexItemInstance"] != progressInfo.GetIndex())
                    continue;

                OperationStatus? resultLabel = null;
                switch (progressInfo.GetStatus())
                {
                    case TaskState.Completed:
                        resultLabel = OperationStatus.Fixed;
                        break;
                    case TaskState.Failed:
                        resultLabel = OperationStatus.Error;
                        break;
                    case TaskState.Started:
                        resultLabel = OperationStatus.InProgress;
                        break;
                    default:
                        throw new InvalidOperationException(progressInfo.GetStatus().ToString());
                }

                // The row is updated later on the UI thread through BeginInvoke, so this method
                // returns without waiting. The row, the index i and the status are captured for
                // that call.
                ServiceManager.SyncInvoke.BeginInvoke(new MethodInvoker(() =>
                {
                    row["Result"] = resultLabel.Value;

                    if (resultLabel.Value == OperationStatus.Error)
                    {
                        row["Exception"] = progressInfo.GetException();

                        // A failure goes to the error list only when the runner has an error
                        // provider and the error report service treats the exception as a message
                        // exception.
                        if (this.Manager.GetErrorProvider() != null && ServiceManager.GetService<Devart.Shell.IErrorReportService>().IsMessageException(this, progressInfo.GetException()))
                        {
                            this.Manager.GetErrorProvider().AddError(
                                    ErrorCategory.Error,
                                    progressInfo.GetException().Message,
                                    null,
                                    progressInfo.GetIndex());
                        }
                    }

                    // A fixed row is unchecked, so a later fix of the checked rows skips it.
                    if (progressInfo.GetStatus() == TaskState.Completed && !this.view.IsDisposed)
                        this.view.UncheckRow(i);
                }), null);
                return;
            }
        }

        #endregion Task Progress Tracking

        /// <summary>
        /// Works before Initialize too; in that case the connection and database name are null. The
        /// options are cloned again so the editor cannot change this presenter's options.
        /// </summary>
        internal void ShowCommandLineSettings(IWin32Window owner = null)
        {
            IIocContainer container = ServiceManager.GetContainer(Constants.SqlProviderId);
            var cmdLineParameters = new IndexManagerCommandLineParameters()
            {
                ProviderId = Constants.SqlProviderId,
                Connection = this.manager?.GetServerInfo().GetConnection().GetDataConnection(),
                DatabaseName = this.manager?.GetServerInfo().GetConnection().DatabaseName,
                Options = (IndexManagerOptions)this.options.Clone()
            };

            using (var commandLineForm = new CmdSettingsEditorForm(
                new IndexManagerCmdEditorBuilder(container, cmdLineParameters).EditorModel,
                2900,
                UISR.IndexManager))
            {
                cmdLineParameters.Parent = commandLineForm;
                commandLineForm.ShowDialog(owner);
            }
        }

        /// <summary>
        /// Job body for Refresh. The support check runs before the runner's refresh and can stop
        /// the job.
        /// </summary>
        private void ControllerThread_TaskAnalyzeIndexes()
        {
            this.CheckServerSupport();
            this.Manager.Refresh(this.cancellationTokenSource.Token);
        }

        /// <summary>
        /// Runs on the UI thread, and only when analysis completed; it refills both tables from the
        /// runner's fragmented and skipped lists.
        /// </summary>
        private void ControllerThread_OnAnalyzeCompleted(Task task)
        {
            this.FillTable(this.dtActionRequired, this.Manager.GetServerInfo().GetFragmentedIndexes());
            this.FillTable(this.dtNoActionRequired, this.Manager.GetServerInfo().GetSkippedIndexes());
        }

        private void ControllerThread_OnAnalyzeFinished(Task task)
        {
            if (!this.view.IsDisposed)
                this.view.ShowPending();
        }

        private void ControllerThread_OnFailed(Task task)
        {
            // The job's own exception (e.g. the licence refusal), not the task's wrapper.
            ServiceManager.HandleException(this, task.Exception.GetBaseException());
        }

        /// <summary>
        /// Disposes the token source only if this task is still the current job, so a late
        /// continuation of an older job cannot remove the source a newer job is using.
        /// </summary>
        private void ControllerThread_OnProcessControllerThreadCompletedEvent(Task task)
        {
            if (this.cancellationTokenSource != null && task == this.processControllerThread)
            {
                this.cancellationTokenSource.Dispose();
                this.cancellationTokenSource = null;
            }
        }
    }
}
