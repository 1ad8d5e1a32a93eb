/*
 * Implements the analyzeindex console command. It reads command-line options into an
 * IndexManagerOptions instance that starts with the stored SqlIndexManagerOptions values, checks
 * them and points the connection at the chosen database. DoWorkInternal then drives an
 * IndexOperationRunner: it refreshes fragmentation data and stops with code 108 when nothing is
 * fragmented. Otherwise it fixes the indexes, in the database or as a script file when fixindexes
 * has a path, or it prints a table, and it can also export a report file. The command is the
 * runner's progress listener and error provider, so it writes progress to the console.
 */
using Devart.Data.SqlServer;
using Devart.SytaTor;
using Devart.SytaTor.IndexManager;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.Utils.ConsoleMode;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Core.CommandLine;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

namespace IndexManagement
{
    [CommandLineProvider("analyzeindex", Feature = "IndexManagerCommandLine")]
    internal class IndexAnalyzeCommand : ConnectableCommandLineProvider, ITaskProgressListener, IErrorProvider
    {
        /// <summary>
        /// Path given with the report option. Empty means no export after the run.
        /// </summary>
        private string reportPath = string.Empty;
        /// <summary>
        /// Created at the start of DoWorkInternal. Until then, CancelAsync falls back to the base
        /// provider's cancellation.
        /// </summary>
        private CancellationTokenSource cancellationSource;
        /// <summary>
        /// Set by any fixindexes option, with or without a value. Whether scriptPath is empty
        /// decides between writing a script and changing the database.
        /// </summary>
        private bool fixIndexes;
        private string scriptPath = string.Empty;
        /// <summary>
        /// Comes from the database or db option, or is filled from the connection in BeforeDoWork.
        /// </summary>
        private string database;
        private readonly IndexManagerOptions options;

        public IndexAnalyzeCommand()
            : base(Constants.SqlProviderId, false)
        {
            options = new IndexManagerOptions();
            // Starts from the saved option values, so each command-line switch overrides only the
            // property it names.
            ServiceManager.Options.GetOptionGroup("SqlIndexManagerOptions").CopyTo(GetOptions());
            // ReadOption switches on the long names, so these short forms must resolve to exactly
            // those strings.
            RegShortOptionName("mind", "minindexsize");
            RegShortOptionName("rth", "reorganizethreshold");
            RegShortOptionName("rbth", "rebuildthreshold");
            RegShortOptionName("tdbs", "tempdbsort");
            RegShortOptionName("irb", "indexrebuildonline");
            RegShortOptionName("fi", "fixindexes");
            RegShortOptionName("rep", "report");
        }

        public override string OperationDescription => MsSqlSR.CommandLineProvider_IndexManagerOperationDescription;

        private string Database
        {
            get
            {
                return database;
            }
            set
            {
                database = value;
            }
        }

        private IndexManagerOptions GetOptions()
        {
            return options;
        }

        public override IDictionary<string, string> GetArgumentsDescription()
        {
            return new Dictionary<string, string>
            {
                { "analyzeindex", SqlIndexManagerSR.CmdLineArgumentAnalyzeIndex }
            };
        }

        public override IDictionary<string, string> GetOptionsDescription(string argName, CommandLineOutputFormatType format)
        {
            IDictionary<string, string> optionsDescription = base.GetOptionsDescription(argName, format);
            // Appends a sample connection string to the base text. The Add calls below would throw
            // if the base dictionary already held any of these names.
            optionsDescription["connection"] = optionsDescription["connection"] + Environment.NewLine + SqlIndexManagerSR.CmdLineConnectionSample;
            optionsDescription.Add("fixindexes", SqlIndexManagerSR.CmdLineAnalyzeIndexFixIndexes);
            optionsDescription.Add("database", SqlIndexManagerSR.CmdLineOptionDatabase);
            optionsDescription.Add("minindexsize", SqlIndexManagerSR.CmdLineOptionMinIndexSizeKey);
            optionsDescription.Add("reorganizethreshold", SqlIndexManagerSR.CmdLineOptionReorganizeThresholdKey);
            optionsDescription.Add("rebuildthreshold", SqlIndexManagerSR.CmdLineOptionRebuildThresholdKey);
            optionsDescription.Add("tempdbsort", SqlIndexManagerSR.CmdLineOptionTempDbSortKey);
            optionsDescription.Add("indexrebuildonline", SqlIndexManagerSR.CmdLineRebuildOnlineKey);
            optionsDescription.Add("report", SqlIndexManagerSR.CmdLineAnalyzeIndexReport);
            return optionsDescription;
        }

        public override List<ExitCodeInfo> GetExitCodes()
        {
            // DoWorkInternal below raises codes 3, 107 and 108. Code 3 covers both database errors
            // during refresh and any failure while fixing.
            return new List<ExitCodeInfo>
            {
                new ExitCodeInfo(0, ShellSR.ErrorCodesSuccess),
                new ExitCodeInfo(2, ShellSR.ErrorCodesCtrlBreak),
                new ExitCodeInfo(10, ShellSR.ErrorCodesUsageError),
                new ExitCodeInfo(11, ShellSR.ErrorCodesIllegalArgumentDuplication),
                new ExitCodeInfo(20, ShellSR.ErrorCodesTrialExpired),
                new ExitCodeInfo(3, ShellSR.ErrorCodesFailed),
                new ExitCodeInfo(40, ConsoleSR.ErrorCodesServerConnectionFail),
                new ExitCodeInfo(107, ConsoleSR.ErrorCodesFailedToCreateReport),
                new ExitCodeInfo(108, ConsoleSR.ErrorCodesNoObjectToPerformOperation)
            };
        }

        public override void CancelAsync()
        {
            // Before a run starts there is no token source, so cancellation is left to the base
            // provider.
            if (cancellationSource != null)
            {
                cancellationSource.Cancel();
            }
            else
            {
                base.CancelAsync();
            }
        }

        protected override string CheckForRequiredOptions(string argName)
        {
            // The connection is checked first, so a missing connection is reported before any
            // threshold problem.
            if (string.IsNullOrEmpty(base.ConnectionString))
            {
                return "connection";
            }

            // Reorganize must be strictly below rebuild. With 30 and 30 this throws; with 10 and
            // 30 it passes.
            if (GetOptions().ReorganizeThreshold >= GetOptions().RebuildThreshold)
            {
                throw new CommandLineUsageException(SqlIndexManagerSR.RebuildShouldBeGreaterThanReorganize);
            }

            return base.CheckForRequiredOptions(argName);
        }

        protected override void BeforeDoWork(ICommandLine cmdLine)
        {
            base.BeforeDoWork(cmdLine);
            // The fallback order is the explicit database option, then the connection string's
            // database. With neither, the run stops with a usage error naming database.
            if (string.IsNullOrEmpty(Database))
            {
                if (string.IsNullOrEmpty(base.ConnectionSupport.Database))
                {
                    throw new CommandLineUsageException(string.Format(CultureInfo.CurrentCulture, ErrorsRes.CmdLineInvalidSwitch, "database"));
                }

                Database = base.ConnectionSupport.Database;
            }
        }

        protected override void PrepareConnections()
        {
            // Forces the connection string's initial catalog to the selected database before the
            // base prepares connections. With no database set, nothing is rewritten.
            if (!string.IsNullOrEmpty(Database))
            {
                SqlConnectionStringBuilder builder;
                try
                {
                    builder = new SqlConnectionStringBuilder(base.ConnectionString);
                }
                catch (ArgumentException exception)
                {
                    // A malformed connection string is reported with the string and the parser's
                    // message instead of as a bare ArgumentException.
                    throw new MessageException(string.Format(CultureInfo.InvariantCulture, DbErrorsRes.InvalidConnectionString, base.ConnectionString, exception.Message), exception);
                }

                // The comparison is ordinal, so a catalog that differs only in case is also
                // rewritten.
                if (!string.Equals(builder.InitialCatalog, Database))
                {
                    builder.InitialCatalog = Database;
                    base.ConnectionString = builder.ConnectionString;
                }
            }

            base.PrepareConnections();
        }

        protected override int DoWorkInternal(ICommandLine cmdLine)
        {
            base.CheckConnection();
            // Created before any runner work, so a CancelAsync during refresh, fixing or export
            // reaches the same token.
            cancellationSource = new CancellationTokenSource();
            DatabaseSelection managerContext = new DatabaseSelection(base.ConnectionSupport, Database, null, null);
            // runner.GetServerInfo() returns this same model instance, so model and runner calls
            // below read the same fragmented-index list.
            IndexManagerModel model = new IndexManagerModel();
            model.SetOptions(GetOptions());
            model.SetConnection(managerContext);
            IndexOperationRunner runner = new IndexOperationRunner(model);
            // This command receives progress through OnTaskProgress and errors through its
            // IErrorProvider members.
            runner.SetController(this);
            runner.SetErrorProvider(this);
            try
            {
                // Only database errors become exit code 3 here. Other exceptions from the refresh
                // pass through unchanged.
                runner.Refresh(cancellationSource.Token);
            }
            catch (DbException exception)
            {
                throw new CommandLineException(3, exception.Message);
            }

            // With nothing fragmented, the command exits with code 108, and no fix, table or
            // report is produced.
            if (runner.GetServerInfo().GetFragmentedIndexes().Count == 0)
            {
                throw new CommandLineException(108, ConsoleSR.ErrorCodesNoObjectToPerformOperation);
            }

            if (fixIndexes)
            {
                try
                {
                    // With a script path, the generated script is written to the file with
                    // Encoding.Default, and the database itself is not updated.
                    if (!string.IsNullOrEmpty(scriptPath))
                    {
                        File.WriteAllText(scriptPath, runner.GenerateScript(model.GetFragmentedIndexes(), cancellationSource.Token), Encoding.Default);
                    }
                    else
                    {
                        runner.UpdateDatabases(model.GetFragmentedIndexes(), cancellationSource.Token);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while fixing, including file write errors, becomes exit code 3.
                    throw new CommandLineException(3, ex.Message);
                }
            }
            else
            {
                // Without fixing, the report rows are printed as an ASCII table. Three columns are
                // defined: the index name, then the reason and fix type as two percentage columns
                // of 50 each.
                List<ASCIIColumn> list = new List<ASCIIColumn>();
                list.Add(new ASCIIColumn(SqlIndexManagerSR.ColumnIndexName));
                list.Add(new ASCIIColumn(SqlIndexManagerSR.ColumnReasonToFix)
                {
                    ColumnType = ASCIIColumnType.Percentage,
                    Value = 50
                });
                list.Add(new ASCIIColumn(SqlIndexManagerSR.ColumnFixType)
                {
                    ColumnType = ASCIIColumnType.Percentage,
                    Value = 50
                });
                new ASCIITable(IndexReportTable.BuildReportTable(runner.GetServerInfo().GetFragmentedIndexes(), runner.GetServerInfo().GetOptions()))
                {
                    Columns = list
                }.Draw();
            }

            // The report is built after any fixing, from the model's current fragmented list. Only
            // an IOException maps to code 107.
            if (!string.IsNullOrEmpty(reportPath))
            {
                try
                {
                    runner.ExportTable(reportPath, IndexReportTable.BuildReportTable(runner.GetServerInfo().GetFragmentedIndexes(), runner.GetServerInfo().GetOptions()), cancellationSource.Token);
                }
                catch (IOException ex2)
                {
                    throw new CommandLineException(107, ex2.Message);
                }
            }

            return 0;
        }

        public override void ReadOption(string operation, ICommandLineOption option)
        {
            // The option name is lowered before lookup, so matching is case-insensitive. The
            // switch below compares long names only.
            string optionLongValue = GetOptionLongValue(option.Name.ToLowerInvariant());
            ValidateOption(operation, optionLongValue);
            // The database option is handled outside the try, so its value is neither parsed nor
            // wrapped into the usage error.
            if (optionLongValue == "database" || optionLongValue == "db")
            {
                Database = option.Value;
                return;
            }

            // Every failure inside is reported as one usage error quoting the option's value and
            // name. This includes int.Parse errors, the range checks and exceptions from the base
            // handler.
            try
            {
                switch (optionLongValue)
                {
                    case "minindexsize":
                        GetOptions().MinimumIndexSize = int.Parse(option.Value);
                        break;
                    case "rebuildthreshold":
                        GetOptions().RebuildThreshold = int.Parse(option.Value);
                        // The accepted range is 0 to 100 inclusive. Values such as 101 or -1 throw
                        // here and become the usage error below.
                        if (GetOptions().RebuildThreshold < 0 || GetOptions().RebuildThreshold > 100)
                        {
                            throw new OverflowException();
                        }

                        break;
                    case "reorganizethreshold":
                        GetOptions().ReorganizeThreshold = int.Parse(option.Value);
                        if (GetOptions().ReorganizeThreshold < 0 || GetOptions().ReorganizeThreshold > 100)
                        {
                            throw new OverflowException();
                        }

                        break;
                    case "tempdbsort":
                        // A null from ConvertToBool means the text was not recognised as a boolean
                        // and is rejected as a bad value.
                        bool? sortInTempdb = BaseCommandLineProvider.ConvertToBool(option.Value);
                        if (!sortInTempdb.HasValue)
                        {
                            throw new FormatException();
                        }

                        GetOptions().SortInTempdb = sortInTempdb.Value;
                        break;
                    case "indexrebuildonline":
                        bool? rebuildOnline = BaseCommandLineProvider.ConvertToBool(option.Value);
                        if (!rebuildOnline.HasValue)
                        {
                            throw new FormatException();
                        }

                        GetOptions().Online = rebuildOnline.Value;
                        break;
                    case "fixindexes":
                        // With a value, the path is made absolute and its folder must already
                        // exist. For example, out\fix.sql needs an out folder under the current
                        // directory. Without a value, fixes go straight to the database.
                        if (!string.IsNullOrEmpty(option.Value))
                        {
                            string fullPath = Path.GetFullPath(option.Value);
                            if (!Directory.Exists(Path.GetDirectoryName(fullPath)))
                            {
                                throw new FormatException();
                            }

                            scriptPath = fullPath;
                        }

                        fixIndexes = true;
                        break;
                    case "report":
                        try
                        {
                            // GetFullPath is called only to reject paths it cannot parse. The
                            // original, possibly relative, text is what gets stored.
                            Path.GetFullPath(option.Value);
                        }
                        catch
                        {
                            throw new FormatException();
                        }

                        reportPath = option.Value;
                        break;
                    default:
                        base.ReadOption(operation, option);
                        break;
                }
            }
            catch (Exception)
            {
                throw new CommandLineUsageException(string.Format(CultureInfo.CurrentCulture, SqlIndexManagerSR.ErrorUnsupportedOptionValue, option.Value, option.Name));
            }
        }

        /// <summary>
        /// Builds a plain dot-joined name for console messages, with no quoting. For example,
        /// database Shop, parent Orders and index IX_Date give Shop.Orders.IX_Date.
        /// </summary>
        private static string GetFullIndexName(IndexItem index)
        {
            return index.GetDatabaseName() + "." + index.ParentName + "." + index.IndexName;
        }

        public void OnTaskProgress(IndexTaskProgress ProgressInfo)
        {
            // Progress without an index is stage-level. It writes the status prefix and stage text
            // as one message; any status other than Started or Completed reads as failed, and an
            // unlisted stage is shown by its enum name.
            if (ProgressInfo.GetIndex() == null)
            {
                string text = (ProgressInfo.GetStatus() == TaskState.Started) ? SqlIndexManagerSR.ProgressMessageOperationStarted : ((ProgressInfo.GetStatus() == TaskState.Completed) ? SqlIndexManagerSR.ProgressMessageOperationCompleted : SqlIndexManagerSR.ProgressMessageOperationFailed);
                string text2;
                switch (ProgressInfo.GetStage())
                {
                    case DatabaseAction.Refresh:
                        text2 = SqlIndexManagerSR.ProgressMessageRefresh;
                        break;
                    case DatabaseAction.UpdateDatabase:
                        text2 = SqlIndexManagerSR.ProgressMessageUpdate;
                        break;
                    case DatabaseAction.GetScript:
                        text2 = SqlIndexManagerSR.ProgressMessageGetScript;
                        break;
                    case DatabaseAction.ExportToCsv:
                        text2 = SqlIndexManagerSR.ProgressMessageExportToCsv;
                        break;
                    default:
                        text2 = ProgressInfo.GetStage().ToString();
                        break;
                }

                WriteMessage(text + text2);
                return;
            }

            // Per-index progress fills one console line. Started writes the action and name
            // without a newline, and the later Completed or Failed call ends the line.
            string text3 = string.Format(SqlIndexManagerSR.ProgressMessageIndexOperation, (ProgressInfo.GetIndex().ActionType == IndexOperation.Rebuild) ? SqlIndexManagerSR.ProgressMessageRebuilding : SqlIndexManagerSR.ProgressMessageReorganizing, GetFullIndexName(ProgressInfo.GetIndex()));
            if (ProgressInfo.GetStatus() == TaskState.Started)
            {
                Console.Write(text3);
            }
            else
            {
                Console.WriteLine((ProgressInfo.GetStatus() == TaskState.Completed) ? SqlIndexManagerSR.ProgressMessageCompleted : SqlIndexManagerSR.ProgressMessageFailed);
            }

            // Only exceptions that the error report service classifies as message exceptions go on
            // to the shell handler. Stage-level failures never reach this check, because that
            // branch returns early.
            if (ProgressInfo.GetException() != null && ServiceManager.GetService<IErrorReportService>().IsMessageException(this, ProgressInfo.GetException()))
            {
                ServiceManager.HandleException(this, ProgressInfo.GetException());
            }
        }

        IError IErrorProvider.AddError(ErrorCategory categoty, string title, string description, object item)
        {
            // Errors are shown at once through the shell handler rather than collected. The
            // returned Error has a default, empty text span.
            ServiceManager.HandleException(this, new MessageException(title));
            return new Error(this, categoty, title, description, default(Devart.Shell.TextSpan));
        }

        void IErrorProvider.NavigateToError(IError error)
        {
            // Navigation is not supported, and CanNavigate below always answers false.
            throw new NotSupportedException();
        }

        void IErrorProvider.OnRemoveError(IError error)
        {
        }

        bool IErrorProvider.CanNavigate(IError error)
        {
            return false;
        }
    }
}
