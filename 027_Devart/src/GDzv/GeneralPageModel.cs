namespace GDzv
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Configuration;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using Devart.SytaTor;
    using Devart.SytaTor.SqlServer.Trace;
    using Devart.SytaTor.SqlServer.Trace.Presentation.WizardModel;
    using Devart.SytaTor.SqlServer.Trace.Template;

    /// <summary>
    /// The model behind the General page of the trace wizard: the connection, the template, the
    /// trace data file, the stop time and the file rollover settings. Its properties are bound to
    /// the page's editors.
    /// </summary>
    internal class GeneralPageModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The application setting naming the folder the profiler templates (*.xml) are read from.
        /// </summary>
        internal const string TemplatesFolderSetting = "ProfilerTemplatesFolder";

        private readonly TraceModel owner;
        private IWizardActionPage view;
        private IDataConnectionSupport connection;
        private string connectionString;
        private bool isConnecting;
        private MobileProfilerTemplate template;
        private bool templateChanged;
        private List<MobileProfilerTemplate> templates;
        private bool useTemplate = true;
        private int maxFileSize;
        private bool rolloverFileEnabled;
        private int maxRolloverFiles;
        private bool stopTraceEnabled;
        private DateTime stopTraceAt;
        private bool useTraceFile;
        private string traceFileName;
        private string traceFileErrorText = string.Empty;
        private bool traceFileNameChanged;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Takes the rollover defaults of <see cref="FileRolloverOptions"/>; the stop time starts
        /// one hour ahead.
        /// </summary>
        public GeneralPageModel(TraceModel owner)
        {
            this.owner = owner;
            FileRolloverOptions defaults = new FileRolloverOptions();
            this.maxFileSize = defaults.MaxFileSize;
            this.rolloverFileEnabled = defaults.RolloverFileEnabled;
            this.maxRolloverFiles = defaults.MaxRolloverFiles;
            this.stopTraceAt = DateTime.Now.AddHours(1);
        }

        public bool UseTemplate
        {
            get { return this.useTemplate; }
            set { this.SetValue(ref this.useTemplate, value, "UseTemplate"); }
        }

        public int MaxFileSize
        {
            get { return this.maxFileSize; }
            set { this.SetValue(ref this.maxFileSize, value, "MaxFileSize"); }
        }

        public bool RolloverFileEnabled
        {
            get { return this.rolloverFileEnabled; }
            set { this.SetValue(ref this.rolloverFileEnabled, value, "RolloverFileEnabled"); }
        }

        public int MaxRolloverFiles
        {
            get { return this.maxRolloverFiles; }
            set { this.SetValue(ref this.maxRolloverFiles, value, "MaxRolloverFiles"); }
        }

        public bool StopTraceEnabled
        {
            get { return this.stopTraceEnabled; }
            set { this.SetValue(ref this.stopTraceEnabled, value, "StopTraceEnabled"); }
        }

        public DateTime StopTraceAt
        {
            get { return this.stopTraceAt; }
            set { this.SetValue(ref this.stopTraceAt, value, "StopTraceAt"); }
        }

        public bool UseTraceFile
        {
            get { return this.useTraceFile; }
            set { this.SetValue(ref this.useTraceFile, value, "UseTraceFile"); }
        }

        public string TraceFileName
        {
            get { return this.traceFileName; }
            set { this.SetValue(ref this.traceFileName, value, "TraceFileName"); }
        }

        /// <summary>
        /// The error shown beside the trace file name; empty when the name is acceptable.
        /// </summary>
        public string TraceFileErrorText
        {
            get { return this.traceFileErrorText; }
            set { this.SetValue(ref this.traceFileErrorText, value ?? string.Empty, "TraceFileErrorText"); }
        }

        public IWizardActionPage GetView()
        {
            return this.view;
        }

        public void SetView(IWizardActionPage value)
        {
            this.view = value;
        }

        public IDataConnectionSupport GetConnection()
        {
            return this.connection;
        }

        /// <summary>
        /// The first connection given also becomes the one whose connection string the page
        /// compares logins with.
        /// </summary>
        public void SetConnection(IDataConnectionSupport value)
        {
            this.connection = value;
            if (this.connectionString == null && value != null)
            {
                this.connectionString = value.ConnectionString;
            }
        }

        /// <summary>
        /// The connection string applied last (see <see cref="Apply"/>).
        /// </summary>
        public string GetConnectionString()
        {
            return this.connectionString;
        }

        public bool IsConnecting()
        {
            return this.isConnecting;
        }

        /// <summary>
        /// Gets the chosen template.
        /// </summary>
        public MobileProfilerTemplate Template => this.GetTemplate();

        /// <summary>
        /// True when the chosen connection can be traced (its server has Extended Events).
        /// </summary>
        public bool IsValid() => this.GetConnection() != null && this.SupportsExtendedEvents();

        public MobileProfilerTemplate GetTemplate()
        {
            return this.template;
        }

        /// <summary>
        /// A different template is marked as changed; <see cref="ApplyTemplate"/> fills the model
        /// from it.
        /// </summary>
        public void SetTemplate(MobileProfilerTemplate value)
        {
            if (!object.ReferenceEquals(this.template, value))
            {
                this.template = value;
                this.templateChanged = value != null;
            }
        }

        /// <summary>
        /// The template of the session the wizard was opened for, if any.
        /// </summary>
        public ProfilerTemplate GetSessionTemplate()
        {
            return this.owner.SessionTemplate == null ? null : (ProfilerTemplate)this.owner.SessionTemplate.GetMobileProfilerTemplate();
        }

        /// <summary>
        /// True when the server of the current connection reports SupportExtendedEvents.
        /// </summary>
        public bool SupportsExtendedEvents()
        {
            return SupportsExtendedEvents(this.connection);
        }

        public bool SupportsExtendedEvents(IDataConnectionSupport connectionSupport)
        {
            return connectionSupport != null
                && connectionSupport.IsOpen
                && connectionSupport.ServerInformation is IPropertyProvider
                && ((IPropertyProvider)connectionSupport.ServerInformation).IsPropertySupported("SupportExtendedEvents");
        }

        /// <summary>
        /// Opens an unopened connection, or lets the page refresh itself.
        /// </summary>
        public void Activate()
        {
            if (this.connection != null && !this.connection.IsOpen)
            {
                this.OpenConnection();
                return;
            }
            if (this.view != null)
            {
                this.view.OnReady();
            }
        }

        /// <summary>
        /// Opens the connection off the UI thread; when done, an error is shown and the page is
        /// refreshed on the UI thread.
        /// </summary>
        public void OpenConnection()
        {
            if (this.isConnecting || this.connection == null)
            {
                return;
            }
            this.isConnecting = true;
            IDataConnectionSupport opening = this.connection;
            Control control = this.view as Control;
            if (this.view != null)
            {
                this.view.BeginWait();
            }
            TaskScheduler scheduler = SynchronizationContext() ? TaskScheduler.FromCurrentSynchronizationContext() : TaskScheduler.Current;
            opening.OpenAsync().ContinueWith(task =>
            {
                this.isConnecting = false;
                if (this.owner.IsClosing || (control != null && control.IsDisposed))
                {
                    return;
                }
                if (this.view != null)
                {
                    this.view.EndWait();
                }
                if (task.Exception != null)
                {
                    this.owner.ShowError(this.view, task.Exception.GetBaseException());
                }
                if (this.view != null)
                {
                    this.view.OnReady();
                }
            }, scheduler);
        }

        private static bool SynchronizationContext()
        {
            return System.Threading.SynchronizationContext.Current != null;
        }

        /// <summary>
        /// Templates found in the folder of the ProfilerTemplatesFolder setting; files that are no
        /// template are skipped. The list is read once.
        /// </summary>
        public List<MobileProfilerTemplate> GetTemplates()
        {
            if (this.templates == null)
            {
                this.templates = new List<MobileProfilerTemplate>();
                string folder = GetTemplatesFolder();
                if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
                {
                    foreach (string file in Directory.GetFiles(folder, "*.xml").OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
                    {
                        try
                        {
                            using (FileStream stream = File.OpenRead(file))
                            {
                                this.templates.Add(new MobileProfilerTemplate(ProfilerTemplate.Load(stream)));
                            }
                        }
                        catch (Exception ex) when (ex is IOException || ex is InvalidOperationException || ex is System.Xml.XmlException || ex is UnauthorizedAccessException)
                        {
                        }
                    }
                }
            }
            return this.templates;
        }

        /// <summary>
        /// A relative folder is taken from the program's folder. The setting is read from the
        /// program's configuration file: under Mono, a web service client (Vault's) puts the web
        /// configuration in place of ConfigurationManager.AppSettings for good.
        /// </summary>
        internal static string GetTemplatesFolder()
        {
            string folder = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings[TemplatesFolderSetting]?.Value;
            return string.IsNullOrEmpty(folder) ? folder : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder);
        }

        /// <summary>
        /// The first template as the drop-down lists them (by group name), or null for an empty
        /// list.
        /// </summary>
        public MobileProfilerTemplate GetDefaultTemplate(List<MobileProfilerTemplate> list)
        {
            return list == null ? null : list.OrderBy(t => t.GetGroupName()).FirstOrDefault();
        }

        /// <summary>
        /// Commits the page: the connection's string becomes the one logins are compared with, and
        /// the wizard model loads its parts for the chosen connection and template (applying the
        /// template once they are loaded).
        /// </summary>
        public void Apply()
        {
            if (this.connection != null)
            {
                this.connectionString = this.connection.ConnectionString;
                this.owner.StartLoading();
            }
        }

        /// <summary>
        /// Fills the wizard model from a newly chosen template, once.
        /// </summary>
        public void ApplyTemplate()
        {
            if (this.templateChanged && this.template != null)
            {
                this.templateChanged = false;
                this.owner.FillFromTemplate(this.template);
            }
        }

        public bool IsTemplateChanged()
        {
            return this.templateChanged;
        }

        public void SetTraceFileNameChanged(bool value)
        {
            this.traceFileNameChanged = value;
        }

        /// <summary>
        /// Asks for the trace data file with a save dialog.
        /// </summary>
        public void BrowseTraceFile()
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = SqlTraceSR.ProfilerDataFileFilter;
                dialog.FilterIndex = 1;
                dialog.OverwritePrompt = false;
                if (!string.IsNullOrEmpty(this.TraceFileName))
                {
                    dialog.FileName = this.TraceFileName;
                }
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.TraceFileName = dialog.FileName;
                    this.SetTraceFileNameChanged(true);
                }
            }
        }

        /// <summary>
        /// Gives an empty trace file name a default in the user's documents folder and clears the
        /// error text.
        /// </summary>
        public void EnsureTraceFileName()
        {
            if (string.IsNullOrEmpty(this.TraceFileName))
            {
                string folder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                this.TraceFileName = Path.Combine(folder, "Trace_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".pdtf");
            }
            this.TraceFileErrorText = string.Empty;
        }

        /// <summary>
        /// Checks the trace data file when it is used and its name changed: it must be a rooted
        /// path in an existing folder. The result is shown through <see cref="TraceFileErrorText"/>.
        /// </summary>
        public bool ValidateTraceFile(bool fileChanged)
        {
            if (!this.UseTraceFile)
            {
                this.TraceFileErrorText = string.Empty;
                return true;
            }
            if (!fileChanged && !this.traceFileNameChanged)
            {
                return string.IsNullOrEmpty(this.TraceFileErrorText);
            }
            this.traceFileNameChanged = false;
            string error = null;
            string name = this.TraceFileName;
            try
            {
                if (string.IsNullOrWhiteSpace(name) || !Path.IsPathRooted(name))
                {
                    error = SqlTraceSR.TraceDataFileIsInvalid;
                }
                else if (!Directory.Exists(Path.GetDirectoryName(name)))
                {
                    error = SqlTraceSR.TraceDataFileNotFound;
                }
            }
            catch (ArgumentException)
            {
                error = SqlTraceSR.TraceDataFileIsInvalid;
            }
            this.TraceFileErrorText = error ?? string.Empty;
            return error == null;
        }

        private void SetValue<T>(ref T field, T value, string name)
        {
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                PropertyChangedEventHandler handler = this.PropertyChanged;
                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs(name));
                }
            }
        }
    }
}
