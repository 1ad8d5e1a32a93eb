/*
 * Provides the document for SQL Server extended events profiler sessions stored in .ssp files: a
 * factory maps that extension to the document type, and the document owns the session, its trace
 * data source, the view control and a background reader. A session arrives either from the wizard
 * through ApplySession or from a file through Load, and both paths build the trace data and then
 * call AttachConnection, which binds the control, starts the optional stop timer and prepares the
 * read worker. StartTrace creates the server session if needed, starts it and launches the worker,
 * which polls for new events every 100 ms until StopTrace or a closing connection clears
 * continueReading. One static lock, shared by all instances, serializes starting, stopping and
 * event reading.
 */
namespace GDzv
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.Common;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using Devart;
    using Devart.ComponentModel;
    using Devart.Data.SqlServer;
    using Devart.SytaTor;
    using Devart.SytaTor.SqlServer;
    using Devart.SytaTor.SqlServer.Trace;
    using Devart.SytaTor.SqlServer.Trace.Presentation.WizardModel;
    using Devart.SytaTor.SqlServer.Trace.Presenters;
    using Devart.SytaTor.SqlServer.Trace.Views;
    using Devart.SytaTor.SqlServer.Trace.Template;
    using Devart.Shell;
    using Devart.Shell.Common;
    using Devart.Shell.Common.Document;
    using Devart.Shell.Common.Utils;
    using Devart.SytaTor.Utils;
    using Devart.Shell.Wizards;

    /// <summary>
    /// Creates documents only for names with the .ssp extension, compared in lower case; any other
    /// name, or one that MiscUtils.IsFileDocument rejects, gives null from both GetDocumentType and
    /// CreateDocument.
    /// </summary>
    [DocumentFactoryExtension(Extension = "ssp", Order = 280)]
    [DocumentFactoryFilter(Name = "DocumentProfilerFileFilter", Resource = typeof(SqlTraceSR), Order = 12289, Usage = FilterUsages.Open)]
    [DocumentFactory("BC8D980D-7B02-493A-B551-F9D4EBD5FFC0", Feature = "EventsProfiler")]
    [Guid("BC8D980D-7B02-493A-B551-F9D4EBD5FFC0")]
    internal sealed class SqlServerProfilerDocumentFactory : IDocumentFactory
    {
        public SqlServerProfilerDocumentFactory()
        {
        }

        public Type GetDocumentType(string fileName)
        {
            string extension = string.Empty;
            // When the name is not a file document, the extension stays empty and the switch falls
            // through to null.
            if (MiscUtils.IsFileDocument(fileName))
                extension = Path.GetExtension(fileName).ToLower();

            switch (extension)
            {
                case ".ssp":
                    return typeof(SqlServerProfilerDocument);
            }

            return null;
        }

        public bool SupportsView(string fileName, string viewName)
        {
            // Only the Design view is accepted, which is the one view the document registers.
            return viewName == "Design";
        }

        public IDocument CreateDocument(string fileName, IDocumentData documentData)
        {
            string extension = string.Empty;
            if (MiscUtils.IsFileDocument(fileName))
                extension = Path.GetExtension(fileName).ToLower();

            IDocument doc = null;
            try
            {
                if (extension == ".ssp")
                {
                    // An empty requested view defaults to Design, the only view SupportsView
                    // accepts.
                    if (string.IsNullOrEmpty(documentData.View))
                        documentData.View = "Design";

                    doc = new SqlServerProfilerDocument(ServiceManager.GetContainer(Constants.SqlProviderId), fileName, documentData);
                }
            }
            catch
            {
                (doc as IDisposable)?.Dispose();
                throw;
            }

            return doc;
        }
    }

    internal class SqlServerProfilerDocument : Document, IPersistFileFormat, IRestorableDocument
    {
        private IIocContainer container;
        private ProfilerControl tracerControl;
        private IDataConnectionSupport connectionSupport;
        /// <summary>
        /// Set once a session has been applied or loaded; cleared by ResetSession.
        /// </summary>
        private bool sessionDefined;
        /// <summary>
        /// Created only when the session has a stop time, and polled every 5 seconds.
        /// </summary>
        private System.Windows.Forms.Timer stopTimer;
        private BackgroundWorker readWorker;
        private TraceDataSource traceData;

        /// <summary>
        /// Static, so every open profiler document shares this lock; StartTrace, StopTrace, the
        /// read loop and Connection_Closing all take it.
        /// </summary>
        private static object SyncRoot = new object();

        /// <summary>
        /// Null until ApplySession or a load supplies a session; ResetSession sets it back to null.
        /// </summary>
        private MobileProfilerProfile session;
        /// <summary>
        /// True while the read worker runs; set by StartReading and cleared when the worker
        /// completes.
        /// </summary>
        private bool isReading;
        /// <summary>
        /// Loop condition of the read worker; StopTrace and Connection_Closing clear it so the
        /// worker exits after its current pass.
        /// </summary>
        private bool continueReading;
        /// <summary>
        /// Local record that the server session exists; IsSessionCreated also asks the server
        /// before relying on it.
        /// </summary>
        private bool isSessionCreated;
        private string fileName;

        public SqlServerProfilerDocument(IIocContainer container, string fileName, IDocumentData documentData) : base(documentData)
        {
            Tracer.WriteInfoLine("SqlServerProfilerDocument: Create.");
            this.container = container;
            this.SetFileName(fileName);
            this.IsNew = true;
            this.ImageId = 10300;
            // The default SQL connection, if there is one, becomes the initial connection, and it
            // is passed to the control below.
            IDataConnection connection = ServiceManager.GetService<IDataConnectionService>().GetDefaultConnection(Constants.SqlProviderId);
            if (connection != null)
            {
                this.SetDataConnection(connection.ConnectionSupport);
            }

            DocumentView view = new DocumentView(this, "Design", GlossaryRes.Design, "Profiler", "SqlServerProfilerTracer", -1);
            ProfilerControl control = new ProfilerControl(container, view);
            {
                control.SetDataConnectionSupport(this.connectionSupport);
                this.tracerControl = control;
            }

            view.Control = this.tracerControl;
            view.Visible = true;
            base.RegisterView(view);
        }

        public string FileName
        {
            get
            {
                return this.fileName;
            }

            set
            {
                // The ordinal comparison keeps the moniker update and the change notification from
                // repeating when the same name is set again.
                if (!string.Equals(this.fileName, value, StringComparison.Ordinal))
                {
                    this.fileName = value;
                    base.Moniker = this.fileName;
                    this.OnPropertyChanged("FileName");
                }
            }
        }

        /// <summary>
        /// Builds a new document name from the connection name with each invalid file-name
        /// character replaced by an underscore, then appends a template name in parentheses: the
        /// properties template when UseTemplate is set, otherwise the session template's profiler
        /// template if it has one. For example, if ':' is among the invalid characters, a
        /// connection srv:1 with template T gives the formatted moniker for srv_1 followed by "
        /// (T)", which GenerateNextMoniker turns into the next free .ssp name.
        /// </summary>
        internal static string GenerateMoniker(TraceModel presenter)
        {
            StringBuilder sb = new StringBuilder(presenter.Connection.DataConnection.Name);
            char[] invalidCharacters = FileUtils.GetInvalidFileChars();
            for (int i = 0; i < sb.Length; i++)
            {
                if (invalidCharacters.Contains(sb[i]))
                    sb[i] = '_';
            }

            string name = string.Format(SqlTraceSR.DocumentProfilerMoniker, sb.ToString());
            if (presenter.UseTemplate)
            {
                name = $"{name} ({presenter.Properties.GetTemplate().Name})";
            }
            else if (presenter.SessionTemplate != null && presenter.SessionTemplate.GetMobileProfilerTemplate() != null)
            {
                name = $"{name} ({presenter.SessionTemplate.GetMobileProfilerTemplate().Name})";
            }

            return DocumentUtils.GenerateNextMoniker(name, ".ssp");
        }

        /// <summary>
        /// Releases the timer, trace data and worker, removes the category handler, and detaches
        /// the Closing handler from the connection through SetDataConnection(null).
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.stopTimer != null)
                {
                    this.stopTimer.Dispose();
                    this.stopTimer = null;
                }

                if (this.traceData != null)
                {
                    this.traceData.Dispose();
                    this.traceData = null;
                }

                if (this.readWorker != null)
                {
                    this.readWorker.Dispose();
                    this.readWorker = null;
                }

                // Removing a handler that AttachConnection never added has no effect, so a
                // document that never got a session disposes without error.
                CategoryHelper.Instances[Constants.SqlProviderId].Changed -= this.CategoryHelper_Changed;

                this.SetDataConnection(null);
            }

            base.Dispose(disposing);
        }

        public override bool CanUndo
        {
            get { return false; }
        }

        public override bool CanRedo
        {
            get { return false; }
        }

        public override void OnClosing()
        {
            base.OnClosing();
            // The server session is dropped only when a session exists and has a profiler session
            // document; DropSession stops tracing first.
            if (this.session != null && this.session.GetSqlProfilerDocument() != null)
                this.DropSession();
            if (this.stopTimer != null)
                this.stopTimer.Stop();
        }

        public override void SetModified(bool value)
        {
            // Keeps the control's modified flag in step with the document's own flag.
            this.tracerControl.Modified = value;
            base.SetModified(value);
        }

        /// <summary>
        /// Gets the data connection.
        /// </summary>
        public IDataConnectionSupport GetDataConnection()
        {
            return this.connectionSupport;
        }

        /// <summary>
        /// Writes the connection model, the session and the control layout, plus, when the session
        /// saves data to a file, a reference that pairs that file with the current trace id; write
        /// mode on the trace data is then turned off. With copy set, the document keeps its name,
        /// new flag and modified state.
        /// </summary>
        public void Save(string fileName, int codePage, bool copy)
        {
            XmlProfilerDocument doc = new XmlProfilerDocument(this.connectionSupport.DataConnectionModel, this.session, false);
            {
                doc.DocumentLayout = this.tracerControl.GetLayout();

                // On load, this stored trace id is compared with the id of the file to detect that
                // the file was replaced.
                if (this.session.IsSaveDataToFile())
                    doc.TraceFile = XmlTraceFile.Create(this.session.GetFileName(), this.traceData.GetTraceId());

                using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                {
                    doc.Save(stream);
                }

                this.traceData.SetWriteMode(false);
            }

            if (!copy)
            {
                base.IsNew = false;
                if (fileName != this.FileName)
                {
                    this.SetFileName(fileName);
                    this.Name = Path.GetFileName(fileName);
                }

                this.SetModified(false);
            }
        }

        public string[] GetFormatList()
        {
            return new string[] { SqlTraceSR.DocumentProfilerFileFilter };
        }

        public override void Load(string fileName)
        {
            // LoadDocument returns true when it had to change the trace data file settings, so the
            // corrected settings count as unsaved changes.
            bool isTraceDataChanged = LoadDocument(fileName, true);
            base.IsNew = false;
            this.SetFileName(fileName);
            SetModified(isTraceDataChanged);
        }

        public void ChangeTraceProperties()
        {
            TraceProfilerWizard wizard = new TraceProfilerWizard(this.container, this.connectionSupport, this.session);
            // Tracing is stopped before the wizard runs against the current session.
            this.StopTrace();
            wizard.TraceDocument = this;
            wizard.Execute();
        }

        /// <summary>
        /// The previous session is kept only for comparison, and it is reset first, which drops its
        /// server session. The trace data source is rebuilt only when there was no previous session
        /// or when the save-to-file flag, the file name or the column set changed; otherwise the
        /// events already collected are kept.
        /// </summary>
        public void ApplySession(EventSession session, TraceModel wizardPresenter)
        {
            Argument.VerifyNotNull(session, "session");
            Argument.VerifyNotNull(wizardPresenter, "wizardPresenter");

            MobileProfilerProfile preferSession = null;
            if (this.session != null)
            {
                preferSession = this.session;
                this.ResetSession();
            }

            this.isSessionCreated = true;
            this.session = new MobileProfilerProfile(session, wizardPresenter);

            // By this point this.session holds the new profile, so HasSameColumns compares the new
            // session's columns with the previous session's columns.
            if (preferSession == null || preferSession.IsSaveDataToFile() != this.session.IsSaveDataToFile()
                || preferSession.GetFileName() != this.session.GetFileName() || !this.HasSameColumns(preferSession.GetTraceColumns()))
            {
                if (this.traceData != null)
                {
                    this.traceData.Dispose();
                    this.traceData = null;
                }

                this.CreateTraceData(wizardPresenter.Connection);
                this.traceData.SetConnection(wizardPresenter.Connection, this.session.GetFileName());
            }

            this.AttachConnection(wizardPresenter.Connection);
            this.SetModified(true);
            this.SetSessionDefined(true);
        }

        /// <summary>
        /// Drops the server session, which also stops tracing, then clears the reading and defined
        /// flags, forgets the session and stops the timer.
        /// </summary>
        public void ResetSession()
        {
            this.DropSession();
            this.isReading = false;
            this.SetSessionDefined(false);
            this.session = null;

            if (this.stopTimer != null)
            {
                this.stopTimer.Stop();
                this.stopTimer = null;
            }
        }

        /// <summary>
        /// Under the shared lock, opens the connection if needed, creates the server session if it
        /// does not exist, and starts the session only when it is not already running; the reader
        /// is launched only if one is not already active. Session errors go to
        /// HandleSessionException, while other errors, such as the MessageException from
        /// EnsureSessionCreated, propagate.
        /// </summary>
        public void StartTrace()
        {
            if (this.session.GetSqlProfilerDocument() == null)
                return;
            try
            {
                lock (SyncRoot)
                {
                    if (!this.connectionSupport.IsOpen)
                        this.connectionSupport.Open();
                    this.EnsureSessionCreated();

                    if (!this.session.GetSqlProfilerDocument().IsRunning())
                    {
                        this.session.GetSqlProfilerDocument().Start();

                        if (!this.isReading)
                            this.StartReading();

                        this.OnTraceStarted();
                    }
                }
            }
            catch (XSessionException ex)
            {
                this.HandleSessionException(ex);
            }
        }

        public void StopTrace()
        {
            // Without a profiler session document there is nothing to stop, and continueReading is
            // left as it is.
            if (this.session.GetSqlProfilerDocument() == null)
                return;
            try
            {
                lock (SyncRoot)
                {
                    // Cleared before the running check, so the worker loop ends after its current
                    // pass even if the server session is no longer running.
                    this.continueReading = false;

                    if (this.IsSessionCreated() && this.session.GetSqlProfilerDocument().IsRunning())
                    {
                        this.session.GetSqlProfilerDocument().Stop();
                        this.OnTraceStopped();
                    }
                }
            }
            catch (XSessionException ex)
            {
                this.HandleSessionException(ex);
            }
        }

        public bool IsSessionDefined()
        {
            return this.sessionDefined;
        }

        private void SetSessionDefined(bool value)
        {
            this.sessionDefined = value;
        }

        public void ChangeFileName(TraceModel presenter)
        {
            Argument.VerifyNotNull(presenter, "presenter");

            // A name can be generated only for an unsaved document; once saved, the file name is
            // fixed.
            if (IsNew)
                SetFileName(GenerateMoniker(presenter));
            else
                throw new InvalidOperationException("Can not change the file name of this document that was saved.");
        }

        private void OnTraceStarted()
        {
            // A marker record goes into the trace data, so the start and stop points appear among
            // the events.
            this.traceData.Add(new TraceRecord(SqlTraceSR.TraceStartMessage, true));
            this.tracerControl.BeginTracing();
            ServiceManager.StatusBar.SetText(SqlTraceSR.TraceStartStatusBarMessage);
            ServiceManager.Output.OutputString("General", string.Format(SqlTraceSR.TraceStartOutput, DateTime.Now), false);
        }

        private void OnTraceStopped()
        {
            this.traceData.Add(new TraceRecord(SqlTraceSR.TraceStopMessage, true));
            this.tracerControl.EndTracing();
            ServiceManager.StatusBar.SetText(SqlTraceSR.TraceStopStatusBarMessage);
            ServiceManager.Output.OutputString("General", string.Format(SqlTraceSR.TraceStopOutput, DateTime.Now), false);
        }

        /// <summary>
        /// Checks first that the server supports extended events and throws a MessageException if
        /// it does not. Session and database errors raised while creating the session are wrapped
        /// in a MessageException carrying the original message, and any other exception, including
        /// the unsupported-server one, is rethrown unchanged.
        /// </summary>
        internal void EnsureSessionCreated()
        {
            try
            {
                if (((IPropertyProvider)this.GetDataConnection().ServerInformation).IsPropertySupported("SupportExtendedEvents"))
                {
                    if (!this.IsSessionCreated())
                    {
                        this.session.GetSqlProfilerDocument().Create(
                            SqlQueryHelper.GetConnectionString(this.connectionSupport), 
                            this.session.FileRolloverOptions
                            );
                        this.isSessionCreated = true;
                    }
                }
                else
                {
                    throw new MessageException(SqlTraceSR.ServerNotSupportXEvents);
                }
            }
            catch (Exception ex)
            {
                if (ex is XSessionException || ex is DbException)
                    throw new MessageException(string.Format(SqlTraceSR.ErrorSessionNotCreated, ex.Message), ex);
                else
                    throw;
            }
        }

        /// <summary>
        /// Stops tracing, then drops the server session if it exists. Session errors go to
        /// HandleSessionException and database errors are only logged, so closing a document or
        /// resetting a session does not fail on them.
        /// </summary>
        internal void DropSession()
        {
            try
            {
                this.StopTrace();
                if (this.IsSessionCreated())
                {
                    this.session.GetSqlProfilerDocument().Drop();
                    this.isSessionCreated = false;
                }
            }
            catch (XSessionException ex)
            {
                this.HandleSessionException(ex);
            }
            catch (DbException ex)
            {
                ServiceManager.TraceException(this, ex);
            }
        }

        /// <summary>
        /// True only when the local flag is set and the server reports that the session exists. Any
        /// exception from that check, including one from a missing session document, becomes an
        /// XSessionException of type NotExists, which HandleSessionException handles by clearing
        /// the flag.
        /// </summary>
        internal bool IsSessionCreated()
        {
            try
            {
                return this.isSessionCreated && this.session.GetSqlProfilerDocument().Exists();
            }
            catch (Exception ex)
            {
                throw new XSessionException(ex.Message, SessionErrorType.NotExists);
            }
        }

        private void CreateTraceData(IDataConnectionSupport dataConnectionSupport)
        {
            // Starts with four fixed columns and overlays the session's trace columns, so a
            // session column that uses one of these names replaces its type.
            IDictionary<string, Type> columnInfo = new Dictionary<string, Type>()
            {
                { "#", typeof(int) },
                { "Name", typeof(string) },
                { "Timestamp", typeof(DateTime) },
                { "TextData", typeof(string) },
            };

            foreach (var column in this.session.GetTraceColumns())
            {
                columnInfo[column.Key] = column.Value;
            }

            ExtendedEventsHelper xMetadataQuery = new ExtendedEventsHelper(dataConnectionSupport);
            // Events without column metadata have it loaded from the server before the data source
            // is built from them.
            foreach (SessionEvent xEvent in this.session.GetSqlProfilerDocument().Events)
            {
                if (xEvent.Columns == null)
                {
                    xMetadataQuery.LoadColumns(xEvent);
                }
            }

            this.traceData = new TraceDataSource(columnInfo, this.session.GetSqlProfilerDocument().Events);
        }

        /// <summary>
        /// Moves the Closing handler from the old connection to the new one, and passing null only
        /// unsubscribes the current connection. Setting the same connection again does nothing, so
        /// the handler is never added twice.
        /// </summary>
        private void SetDataConnection(IDataConnectionSupport value)
        {
            if (this.connectionSupport != value)
            {
                if (value == null)
                {
                    this.connectionSupport.Closing -= Connection_Closing;
                }
                else
                {
                    // hook to new connection
                    if (this.connectionSupport != null)
                        this.connectionSupport.Closing -= Connection_Closing;
                    value.Closing += Connection_Closing;
                }

                this.connectionSupport = value;
            }
        }

        /// <summary>
        /// trace data must already exist here, because the control binds to it. The connection is
        /// set first so that the category lookup below can read it.
        /// </summary>
        private void AttachConnection(IDataConnectionSupport connection)
        {
            this.SetDataConnection(connection);
            CategoryHelper.Instances[Constants.SqlProviderId].Changed += CategoryHelper_Changed;
            this.CategoryId = CategoryHelper.GetConnectionCategory(this.GetDataConnection());

            this.tracerControl.SetDataConnectionSupport(connection);
            this.tracerControl.BindEvents(this.traceData);

            this.StartStopTimer();
            this.InitializeReadWorker();
        }

        private bool LoadDocument(string fileName, bool createDocumentConnection)
        {
            XmlProfilerDocument document;
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                try
                {
                    document = XmlProfilerDocument.Load(stream);
                }
                catch (Exception ex)
                {
                    // The reported text joins the message of the exception and of each inner
                    // exception, one per line.
                    StringBuilder innerExceptionsBuilder = new StringBuilder();
                    innerExceptionsBuilder.Append(ex.Message);
                    for (Exception innerEx = ex.InnerException; innerEx != null; innerEx = innerEx.InnerException)
                    {
                        innerExceptionsBuilder.AppendLine().Append(innerEx.Message);
                    }
                    throw new MessageException(innerExceptionsBuilder.ToString(), ex);
                }
            }

            List<ProfilerTemplateException> exceptions;
            EventSession xSession = document.Session.ConvertToXSession(out exceptions);

            // All conversion problems appear in a single warning, and each problem is also written
            // to the log.
            if (exceptions != null)
            {
                StringBuilder builder = new StringBuilder(SqlTraceSR.ErrorOccurredWhileLoadingSession);
                for (int i = 0; i < exceptions.Count; i++)
                {
                    ProfilerTemplateException ex = exceptions[i];
                    builder.AppendLine().Append(ex.Message);
                    Tracer.WriteException(ex);
                }

                // The hint to see the log file is added only when the tracer logs at Verbose or
                // Error level.
                if (Tracer.Level == System.Diagnostics.TraceLevel.Verbose || Tracer.Level == System.Diagnostics.TraceLevel.Error)
                    builder.AppendLine().AppendLine(SqlTraceSR.SeeLogFile);

                ServiceManager.Messages.ShowWarning(null, builder.ToString());
            }

            this.session = new MobileProfilerProfile(document, xSession);

            var connectionModel = document.ConnectionModel.Connection;
            // Opening a document file creates a connection owned by this document; restoring from
            // a session snapshot takes one from the connection service instead.
            var connection = createDocumentConnection ?
                DataConnectionUtils.CreateDocumentConnection(connectionModel, this.Name, ConnectionCreationOptions.ComplyLicense | ConnectionCreationOptions.AllowUnsecurity) :
                ServiceManager.GetService<IDataConnectionService>().CreateConnection(connectionModel, true, null, false);

            if (!connection.ConnectionSupport.IsOpen)
                connection.ConnectionSupport.Open();

            if (this.traceData != null)
                this.traceData.Dispose();

            this.CreateTraceData(connection.ConnectionSupport);

            var traceDataChanged = false;
            try
            {
                // A missing data file lets the user pick another file or turn off file saving
                // before the trace id check below.
                if (this.session.IsSaveDataToFile() && !System.IO.File.Exists(this.session.GetFileName()))
                {
                    this.ResolveTraceFile(TraceFileError.NotFound);
                    traceDataChanged = true;
                }

                // Repeats until the file's trace id matches the id stored in the document. Each
                // mismatch calls ResolveTraceFile, where the user picks another file to try or
                // file saving is turned off, which ends the loop.
                while (this.session.IsSaveDataToFile())
                {
                    this.traceData.SetConnection(connection.ConnectionSupport, this.session.GetFileName());
                    if (document.TraceFile.ID.CompareTo(this.traceData.GetTraceId()) == 0)
                        break;

                    this.ResolveTraceFile(TraceFileError.Changed);
                    traceDataChanged = true;
                }
            }
            catch (EventFileCacheException ex)
            {
                ServiceManager.Messages.ShowError(null, SqlTraceSR.TraceDataFileErrorReading);
                ServiceManager.TraceException(this, ex);
                traceDataChanged = true;

                this.session.SetFileName(null);
                this.session.SetIsSaveDataToFile(false);
            }

            // Without file saving, the data source still gets the connection, together with
            // whatever file name the session now holds.
            if (!this.session.IsSaveDataToFile())
                this.traceData.SetConnection(connection.ConnectionSupport, this.session.GetFileName());

            this.AttachConnection(connection.ConnectionSupport);
            this.tracerControl.RestoreLayout(document.DocumentLayout);

            // The server session is created right after loading, so a server without extended
            // events makes Load throw here.
            this.EnsureSessionCreated();

            this.SetSessionDefined(true);

            return traceDataChanged;
        }

        /// <summary>
        /// Selects the wording of the ResolveTraceFile prompt: a missing file, or a file whose
        /// trace id does not match.
        /// </summary>
        enum TraceFileError
        {
            NotFound,
            Changed,
        }

        /// <summary>
        /// Only sessions with a stop time get a timer. It ticks every 5000 ms and compares the
        /// clock with StopTraceAt, so the trace stops up to 5 seconds after the set time.
        /// </summary>
        private void StartStopTimer()
        {
            if (!this.session.StopTraceEnabled)
                return;

            this.stopTimer = new System.Windows.Forms.Timer();
            this.stopTimer.Interval = 5000;
            this.stopTimer.Tick += StopTimer_Tick;
            this.stopTimer.Start();
        }

        private void InitializeReadWorker()
        {
            // The worker is created once per document and reused by later StartReading calls.
            if (this.readWorker == null)
            {
                this.readWorker = new BackgroundWorker();
                this.readWorker.DoWork += ReadWorker_DoWork;
                this.readWorker.RunWorkerCompleted += ReadWorker_RunWorkerCompleted;
            }
        }

        /// <summary>
        /// Compares columns position by position in enumeration order, so the same names and types
        /// in a different order count as different: {A:int, B:string} against {B:string, A:int}
        /// gives false. A null session or argument, or a different count, also gives false.
        /// </summary>
        private bool HasSameColumns(IDictionary<string, Type> columns)
        {
            if (this.session == null || columns == null || this.session.GetTraceColumns().Count != columns.Count)
            {
                return false;
            }

            for (int i = 0; i < this.session.GetTraceColumns().Count; i++)
            {
                if (this.session.GetTraceColumns().Keys.ElementAt(i) != columns.Keys.ElementAt(i)
                    || this.session.GetTraceColumns().Values.ElementAt(i) != columns.Values.ElementAt(i))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Offers Open and Ignore buttons. Open, the first button and result 0, shows a file dialog
        /// with the profiler data filter, and choosing a file replaces the session's file name;
        /// cancelling the dialog or choosing Ignore clears the name and turns off file saving.
        /// Without a session or a file name, nothing is asked.
        /// </summary>
        private void ResolveTraceFile(TraceFileError error)
        {
            if (this.session == null || this.session.GetFileName() == null)
                return;

            StringBuilder message = new StringBuilder();
            if (error == TraceFileError.NotFound)
                message.AppendFormat(SqlTraceSR.TraceDataFileNotFound, this.session.GetFileName());
            else
                message.AppendFormat(SqlTraceSR.TraceDataFileIsInvalid, this.session.GetFileName());

            message
                .AppendLine()
                .AppendLine(SqlTraceSR.OpenTraceDataViewInformationText);

            if (ServiceManager.Messages.ShowMessage(null, message.ToString(), string.Empty, new string[] { SqlTraceSR.OpenTraceDataViewOpenButtonText, GlossaryRes.IgnoreButton }, 0, 1, MessageIcon.Information) == 0)
            {
                using (OpenFileDialog showOpenDialog = new OpenFileDialog())
                {
                    showOpenDialog.Filter = SqlTraceSR.ProfilerDataFileFilter;
                    showOpenDialog.FilterIndex = 1;

                    if (showOpenDialog.ShowDialog() == DialogResult.OK)
                    {
                        this.session.SetFileName(showOpenDialog.FileName);
                    }
                    else
                    {
                        this.session.SetFileName(null);
                        this.session.SetIsSaveDataToFile(false);
                    }
                }
            }
            else
            {
                this.session.SetFileName(null);
                this.session.SetIsSaveDataToFile(false);
            }
        }

        /// <summary>
        /// Loads the saved document if its file exists, then loads the session snapshot over it if
        /// that file exists, using a service connection rather than a document-owned one; the
        /// method returns null instead of a task.
        /// </summary>
        Task IRestorableDocument.RestoreDocument(string documentFileName, string sessionFileName)
        {
            if (File.Exists(documentFileName))
                this.Load(documentFileName);

            if (File.Exists(sessionFileName))
                this.LoadDocument(sessionFileName, false);

            return null;
        }

        bool IRestorableDocument.SaveForRestore(string fileName)
        {
            // Only unsaved documents write a snapshot, and as a copy, so their name and modified
            // state stay unchanged; the result tells whether one was written.
            if (this.IsNew)
                this.Save(fileName, -1, true);
            return this.IsNew;
        }

        public void SetFileName(string fileName)
        {
            if (this.FileName != fileName)
            {
                // Setting FileName also updates the moniker, while Name gets only the file part,
                // so dir\a.ssp gives a.ssp.
                this.FileName = fileName;
                this.Name = Path.GetFileName(this.FileName);
            }
        }

        private void HandleSessionException(XSessionException exception)
        {
            // A missing session records a stop and clears the created flag, and a stopped one only
            // records the stop; an unknown error stops the trace. Every exception is then logged,
            // whatever its type.
            switch (exception.ErrorType)
            {
                case SessionErrorType.NotExists:
                    this.OnTraceStopped();
                    this.isSessionCreated = false;
                    break;
                case SessionErrorType.NotRunning:
                case SessionErrorType.NotExistsOrStopped:
                    this.OnTraceStopped();
                    break;
                case SessionErrorType.Unknown:
                    this.StopTrace();
                    break;
            }

            ServiceManager.TraceException(this, exception);
        }

        private void StartReading()
        {
            try
            {
                // The worker starts only if the server session exists and is running.
                if (!this.IsSessionCreated() || !this.session.GetSqlProfilerDocument().IsRunning())
                    return;

                // Set before the worker starts, so that the loop condition holds after its first
                // pass.
                this.continueReading = true;
                this.readWorker.RunWorkerAsync();
                this.isReading = true;
            }
            catch (XSessionException ex)
            {
                this.HandleSessionException(ex);
            }
            catch (DbException ex)
            {
                ServiceManager.TraceException(this, ex);
            }
        }

        /// <summary>
        /// Runs on a worker thread. On each pass, under the shared lock, it reads new events, adds
        /// those whose name matches a session event, and marks the document modified if any record
        /// was added. The 100 ms sleep happens outside the lock, so StartTrace and StopTrace can
        /// take the lock between passes.
        /// </summary>
        private void ReadWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            EventCollector reader = EventCollector.Create(this.session.GetSqlProfilerDocument());
            do
            {
                lock (SyncRoot)
                {
                    if (reader.Read())
                    {
                        int count = this.traceData.Count;
                        foreach (XEventInstance eventData in reader.GetEvents())
                        {
                            if (this.session.GetSqlProfilerDocument().Events.First(f => f.Name == eventData.Name) != null)
                                this.traceData.Add(new TraceRecord(eventData.RawXml, false));
                        }

                        if (count < this.traceData.Count)
                            if (!this.Modified)
                                this.SetModified(true);
                    }
                }

                Thread.Sleep(100);
            }
            while (this.continueReading);
        }

        private void CategoryHelper_Changed(object sender, EventArgs e)
        {
            if (this.GetDataConnection() != null)
                this.CategoryId = CategoryHelper.GetConnectionCategory(this.GetDataConnection());
        }

        private void ReadWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A read error is shown to the user only if reading was still meant to continue; after
            // a deliberate stop, it is only logged.
            if (e.Error != null)
            {
                if (this.continueReading)
                {
                    ServiceManager.HandleException(this, new MessageException(string.Format(SqlTraceSR.ErrorReadingEventFile, e.Error.Message), e.Error));
                    if (e.Error is XSessionException ex)
                        this.HandleSessionException(ex);
                    else
                        this.StopTrace();
                }
                else
                    ServiceManager.TraceException(this, e.Error);
            }

            // Cleared in every case, so a later StartTrace can launch the worker again.
            this.isReading = false;
        }

        private void StopTimer_Tick(object sender, EventArgs e)
        {
            // Stops tracing once the current time reaches StopTraceAt; the timer is stopped even
            // if StopTrace throws.
            if (DateTime.Now >= this.session.StopTraceAt)
            {
                try
                {
                    this.StopTrace();
                }
                finally
                {
                    this.stopTimer.Stop();
                }
            }
        }

        private void Connection_Closing(object sender, EventArgs e)
        {
            // Holding the shared lock while stopping means the read loop cannot be mid-pass as the
            // connection closes; StopTrace takes the same lock again, which Monitor allows on the
            // same thread.
            lock (SyncRoot)
            {
                this.continueReading = false;
                this.StopTrace();
            }
        }
    }
}
