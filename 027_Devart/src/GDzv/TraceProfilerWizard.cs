/*
 * Runs a five-page wizard that sets up an extended-events trace on a SQL Server connection, then
 * opens a profiler document that runs it. All pages share one TraceModel, which the constructor
 * creates and each page view receives. When the wizard is checked for execution and no session
 * exists yet, a BackgroundWorker builds the session and creates it on the server. The worker's
 * completion handler stores the session and executes, which creates or renames the document,
 * applies the session and starts the trace. Whether aborting asks the user first depends on the
 * worker, the model and a flag set on the General page.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Devart.SytaTor;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.SqlServer.Trace.Views;
using Devart.SytaTor.Wizards;
using Devart.Shell;
using Devart.Shell.Common.Document;
using Devart.Shell.Common.Utils;
using Devart.Shell.Wizards;

namespace GDzv
{
using Devart.SytaTor.SqlServer.Trace;
using Devart.SytaTor.SqlServer.Trace.Presentation.WizardModel;
    internal class TraceProfilerWizard : SytaTorWizard
    {
        public TraceProfilerWizard(IIocContainer container, IDataConnectionSupport ss, MobileProfilerProfile args) : base(container)
        {
            Caption = SqlTraceSR.ProfilerWizardCaption;
            actionText = WizardSR.WizardExecuteBtnText;
            HeaderImageId = new int?(10300);
            Presenter = new TraceModel(this, args);
            Presenter.Properties.SetConnection(ss);
            // args may be null. Only when it is set and asks to save to a file is its file name
            // kept as the last accepted name, so the General page's first check can tell whether
            // the user changed it.
            if (args != null && args.IsSaveDataToFile())
            {
                _traceFileName = args.GetFileName();
            }
            if (WinUtils.SystemHasLargeFonts)
            {
                MinimalSizeCorrection = new Point(180, 60);
            }
            // Session creation runs off the UI thread. Cancellation is enabled so CancelWork can
            // request a stop on dispose or abort.
            _worker = new BackgroundWorker
            {
                WorkerSupportsCancellation = true
            };
            _worker.DoWork += OnDoWork;
            _worker.RunWorkerCompleted += OnRunWorkerCompleted;
            ServiceManager.Analytics?.TrackFeature("ServerTraceWizard");
        }

        public TraceModel Presenter
        {
            get { return _presenter; }
            private set { _presenter = value; }
        }

        public EventSession TraceSession
        {
            get { return _traceSession; }
            private set { _traceSession = value; }
        }

        public SqlServerProfilerDocument TraceDocument
        {
            get { return _traceDocument; }
            set { _traceDocument = value; }
        }

        public override bool IsNavigationSupported => true;

        /// <summary>
        /// Navigation stays off until the model has a connection.
        /// </summary>
        protected override bool AllowNavigation => Presenter.Connection != null;

        public override bool Sizable => true;

        protected override bool IsAsynchronous => true;

        /// <summary>
        /// Navigation is disabled and the current page shows its wait state before the worker
        /// starts. OnRunWorkerCompleted restores both unless the run was cancelled or the model is
        /// closing. BackgroundWorker.RunWorkerAsync throws InvalidOperationException if the worker
        /// is already busy.
        /// </summary>
        internal void StartPreparation()
        {
            Presenter.SetNavigationEnabled(false);
            Presenter.GetCurrentPage().BeginWait();
            _worker.RunWorkerAsync(Presenter);
        }

        internal IWizardActionPage GetPageView(string pageId)
        {
            WizardPage page = GetPage(pageId);
            // Returns null when the page is not registered, has no controls yet, or its first
            // control is not an IWizardActionPage.
            if (page != null && page.Controls.Count != 0)
            {
                return page.Controls[0] as IWizardActionPage;
            }
            return null;
        }

        /// <summary>
        /// Lets the model enable or disable the wizard's buttons.
        /// </summary>
        internal new void SetButtonsState(WizardButtons buttons, bool enabled)
        {
            base.SetButtonsState(buttons, enabled);
        }

        /// <summary>
        /// The view of a page that was created; null for a page not shown yet.
        /// </summary>
        internal IWizardActionPage GetTemplateView(string pageId)
        {
            return GetPageView(pageId);
        }

        /// <summary>
        /// Whether the page has been shown (it is the current page or was checked on leaving it).
        /// </summary>
        internal bool IsVisited(string pageId)
        {
            // Ordinal comparison. IsPageValid adds a page to _visitedPages only while the worker
            // is idle.
            return _visitedPages.Contains(pageId) || string.Equals(CurrentPageId, pageId, StringComparison.Ordinal);
        }

        internal bool HasPageView(string pageId)
        {
            WizardPage page = GetPage(pageId);
            return page != null && page.Controls.Count != 0 && page.Controls[0] is IWizardActionPage;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Stops any session build and closes the model before the base class disposes the
                // controls.
                CancelWork();
            }
            base.Dispose(disposing);
        }

        protected override void Abort(bool force)
        {
            // The user is asked only while a session is being built or the model is busy, or when
            // General was checked but no document exists yet. Answering no leaves the wizard open
            // and cancels nothing.
            if ((IsWorking() || (TraceDocument == null && _generalPageVisited)) && !ServiceManager.Messages.AskQuestion(Window, DbStringsRes.AbortWizard))
            {
                return;
            }
            CancelWork();
            base.Abort(force);
        }

        protected override bool CanExecuteNow()
        {
            // On General, execution also needs a session template or the template option; on other
            // pages only CanBuildSession counts. Example: on General with no template and
            // UseTemplate false, the result is false even if a session could be built.
            return (!string.Equals("General", CurrentPageId, StringComparison.Ordinal) || (Presenter.SessionTemplate != null || Presenter.UseTemplate)) && Presenter.CanBuildSession();
        }

        /// <summary>
        /// Returns true only once a session exists. The first passing call starts the background
        /// build and returns false; the completion handler then stores the session and executes.
        /// While the connection or model is busy, it sets TraceIsRunning and refuses.
        /// </summary>
        protected override bool IsWizardValid()
        {
            if (Presenter.IsConnectionBusy || Presenter.IsBusy)
            {
                Presenter.TraceIsRunning = true;
                return false;
            }
            if (Presenter.CanBuildSession())
            {
                bool result;
                if (TraceSession == null)
                {
                    StartPreparation();
                    result = false;
                }
                else
                {
                    result = true;
                }
                return result;
            }
            return false;
        }

        protected override bool PreExecute()
        {
            TraceModel presenter = Presenter;
            if (presenter.IsConnectionBusy || presenter.IsBusy)
            {
                return false;
            }
            // At least one event must be checked before filters are looked at.
            if (!presenter.Events.AreChecked())
            {
                ServiceManager.Messages.ShowError(Window, SqlTraceSR.SelectXEvent);
                return false;
            }
            // These two calls run before the filter check, so AreFiltersValid is evaluated against the state
            // they leave behind.
            presenter.Filters.Cancel();
            presenter.Columns.CancelLoading();
            if (Presenter.Filters.AreFiltersValid())
            {
                return true;
            }
            ServiceManager.Messages.ShowError(Window, SqlTraceSR.CorrectXEventFilter);
            return false;
        }

        protected override void DoExecuteInternal()
        {
            // The first run creates a profiler document in Design view. On a later run, a document
            // that is still new gets a file name from the model, and any other existing document
            // is reused as it is.
            if (TraceDocument == null)
            {
                TraceDocument = (SqlServerProfilerDocument)ServiceManager.Documents.CreateDocument(SqlServerProfilerDocument.GenerateMoniker(Presenter), new DocumentData
                {
                    View = "Design"
                }, new Guid("BC8D980D-7B02-493A-B551-F9D4EBD5FFC0"));
            }
            else if (TraceDocument.IsNew)
            {
                TraceDocument.ChangeFileName(Presenter);
            }
            // TraceSession is the session stored by the worker's completion handler.
            TraceDocument.ApplySession(TraceSession, Presenter);
            TraceDocument.StartTrace();
        }

        protected override void AfterWork(bool success)
        {
            base.AfterWork(success);
            // A window opens only on success and only if the document has none yet, so a rerun on
            // an existing document does not open a second one.
            if (success && TraceDocument != null && TraceDocument.Window == null)
            {
                ServiceManager.Windows.CreateDocumentWindow(TraceDocument);
            }
        }

        protected override void RegisterPages()
        {
            // Other methods compare against these id strings: CanShowPage, GetUISequenceStep,
            // IsPageValid and CanExecuteNow. Renaming an id means changing them too.
            RegisterPage(typeof(TraceWizardPage<GeneralView>), "General", SqlTraceSR.ProfilerGeneralPageCaption, SqlTraceSR.ProfilerGeneralPageDescription, HelpKeywords.GeneralPage);
            RegisterPage(typeof(TraceWizardPage<EventsView>), "Events", SqlTraceSR.ProfilerEventsPageCaption, SqlTraceSR.ProfilerEventsPageDescription, HelpKeywords.EventsPage);
            RegisterPage(typeof(TraceWizardPage<ActionsView>), "Actions", SqlTraceSR.ProfilerActionsPageCaption, SqlTraceSR.ProfilerActionsPageDescription, HelpKeywords.ActionsPage);
            RegisterPage(typeof(TraceWizardPage<FiltersView>), "Filters", SqlTraceSR.ProfilerFiltersPageCaption, SqlTraceSR.ProfilerFiltersPageDescription, HelpKeywords.FiltersPage);
            RegisterPage(typeof(TraceWizardPage<ColumnsView>), "Columns", SqlTraceSR.ProfilerColumnsPageCaption, SqlTraceSR.ProfilerColumnsPageDescription, HelpKeywords.ColumnsPage);
        }

        protected override bool CanShowPage(bool forward, string currentPageId, string nextPageId)
        {
            // No page is shown while ImmediateExecution is set. Otherwise the five trace pages are
            // always allowed, and any other id falls back to the base rule.
            return !ImmediateExecution && (nextPageId == "General" || nextPageId == "Events" || nextPageId == "Actions" || nextPageId == "Filters" || nextPageId == "Columns" || base.CanShowPage(forward, currentPageId, nextPageId));
        }

        protected override UISequenceSteps GetUISequenceStep(string id)
        {
            UISequenceSteps result;
            if (id == "Columns")
            {
                // Columns is the last page, so it offers only Back and Execute.
                result = UISequenceSteps.Back | UISequenceSteps.Execute;
            }
            else
            {
                result = ImmediateExecution ? UISequenceSteps.Execute : base.GetUISequenceStep(id);
            }
            return result;
        }

        /// <summary>
        /// Checks run in order. A running worker blocks every page and leaves it unrecorded.
        /// Otherwise the page is recorded as visited; a busy model passes every page, and a busy
        /// connection passes only General. A missing connection, or one without extended-events
        /// support, fails every page. Only then do the per-page checks apply.
        /// </summary>
        protected override bool IsPageValid(string pageId)
        {
            if (_worker.IsBusy)
            {
                return false;
            }
            _visitedPages.Add(pageId);
            if (Presenter.IsBusy)
            {
                return true;
            }
            if (Presenter.IsConnectionBusy)
            {
                return string.Equals(pageId, "General", StringComparison.Ordinal);
            }
            if (Presenter.Connection == null || !Presenter.Properties.SupportsExtendedEvents(Presenter.Connection))
            {
                return false;
            }
            if (pageId == "General")
            {
                // Set before the file check, so Abort asks for confirmation even if the file name
                // is later rejected.
                _generalPageVisited = true;
                // The file counts as changed when no name has been accepted yet or the name
                // differs ordinally from the last accepted one. Example: last accepted a.xel, so
                // a.xel gives false and b.xel gives true. The new name is stored only when
                // validation passes.
                bool fileChanged = _traceFileName == null || string.CompareOrdinal(_traceFileName, Presenter.Properties.TraceFileName) != 0;
                if (Presenter.Properties.ValidateTraceFile(fileChanged))
                {
                    _traceFileName = Presenter.Properties.TraceFileName;
                    return true;
                }
                return false;
            }
            else if (pageId == "Events")
            {
                // The Events page is valid when hsHp is false or when AreChecked is true.
                return !Presenter.Events.IsCatalogPageEnabled() || Presenter.Events.AreChecked();
            }
            else if (pageId == "Filters")
            {
                return Presenter.Filters.AreFiltersValid();
            }
            // Pages without their own rule, such as Actions and Columns, are valid once the shared
            // checks pass.
            return true;
        }

        private void CancelWork()
        {
            if (_worker.IsBusy)
            {
                _worker.CancelAsync();
            }
            // Close runs even when nothing is being built, so every dispose or confirmed abort
            // closes the model. The completion handler checks IsClosing to ignore a late result.
            Presenter.Close();
        }

        private void OnDoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread and takes the model passed to RunWorkerAsync. The
            // cancellation flag is read only after Create returns, so a cancel requested midway
            // still lets the session be created but marks the result cancelled.
            EventSession session = ((TraceModel)e.Argument).BuildSession();
            session.Create(SqlQueryHelper.GetConnectionString(Presenter.Connection), Presenter.GetSessionSettings());
            e.Result = session;
            e.Cancel = ((BackgroundWorker)sender).CancellationPending;
        }

        private void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancelled run or a closing model is dropped without restoring the wait state or
            // navigation.
            if (e.Cancelled || Presenter.IsClosing)
            {
                return;
            }
            Presenter.GetCurrentPage().EndWait();
            Presenter.SetNavigationEnabled(true);
            // On success the session is stored before executing, and completion is reported as
            // successful. On error the exception is shown on the current page, with navigation
            // already re-enabled.
            if (e.Error == null)
            {
                TraceSession = (EventSession)e.Result;
                DoExecute();
                OnExecutionDone(new WizardExecutionDoneEventArgs(null, true));
                return;
            }
            Presenter.ShowError(Presenter.GetCurrentPage(), e.Error);
        }

        private bool IsWorking()
        {
            return _worker.IsBusy || Presenter.IsBusy;
        }

        private readonly BackgroundWorker _worker;

        private bool _generalPageVisited;

        /// <summary>
        /// Last trace file name accepted by the General page, or the one taken from args; null
        /// until either is set.
        /// </summary>
        private string _traceFileName;

        private TraceModel _presenter;

        private EventSession _traceSession;

        private SqlServerProfilerDocument _traceDocument;

        private readonly System.Collections.Generic.HashSet<string> _visitedPages = new System.Collections.Generic.HashSet<string>();
    }
}
