/*
 * Runs a dialog that adds a unit test to a database, first installing or updating the test
 * framework and creating the test class when they are missing. RunAddNewTest builds the wizard and
 * runs it. On success it refreshes the object explorer for the created test, and it records
 * feature usage whatever the outcome. Execution runs DoExecuteInternal, which checks the framework
 * and may ask the user, then EnsureTestClassAsync, then CreateTest; each step reports failure
 * through wizardResult and OnExecutionDone. The connection, database, class name and test name are
 * shared by all steps, and IsInputValid gates pages and execution on them.
 */
using Devart.SytaTor;
using Devart.SytaTor.Repository;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.TestSupport.SqlServer;
using Devart.SytaTor.TestSupport.SqlServer.UI.Wizards.Pages;
using Devart.SytaTor.Utils;
using Devart.SytaTor.Wizards;
using Devart.Shell;
using Devart.Shell.Wizards;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace DatabaseServices
{
    internal class AddNewTestWizard : TestWizardBase
    {
        /// <summary>
        /// Holds the outcome of AddTestAsync for RefreshCreatedTest to read after the wizard
        /// closes; it stays null if execution never reached test creation.
        /// </summary>
        private RepositoryResult<IDbObjectModel> createTestResult;
        private string database;
        private string testName;
        private string className;
        /// <summary>
        /// Resolved once in the constructor; every repository call in the wizard goes through this
        /// service.
        /// </summary>
        private readonly ITestSupportService testService;

        /// <summary>
        /// Private, so the wizard is built only through RunAddNewTest. Backing out and navigation
        /// buttons are turned off, and the minimal size gets a vertical correction of 48.
        /// </summary>
        private AddNewTestWizard(IDataConnectionSupport connection, string db, string className)
        {
            this.ConnectionSupport = connection;
            this.Database = db;
            this.ClassName = className;
            this.testService = Devart.Shell.ServiceManager.GetService<ITestSupportService>();
            this.Name = "AddNewTestWizard";
            this.allowBackOut = false;
            this.needsNavigationButtons = false;
            this.actionText = TestSupportSR.AddTestAction;
            this.Caption = TestSupportSR.AddNewTestCaption;
            this.MinimalSizeCorrection = new Point(0, 48);
        }

        /// <summary>
        /// True only when there is a connection, ScriptLoader accepts its CLR option, and the
        /// database, test name and class name are all non-empty; an empty string fails the same as
        /// null.
        /// </summary>
        public bool IsInputValid()
        {
            return this.ConnectionSupport != null && ScriptLoader.IsClrOptionSupported(this.ConnectionSupport) && !string.IsNullOrEmpty(this.Database) && !string.IsNullOrEmpty(this.GetTestName()) && !string.IsNullOrEmpty(this.ClassName);
        }

        public override bool Sizable => false;

        internal string Database
        {
            get => this.database;
            set => this.database = value;
        }

        /// <summary>
        /// The test name has no constructor argument and starts null, so IsInputValid stays false
        /// until SetTestName supplies one.
        /// </summary>
        internal string GetTestName() => this.testName;

        internal void SetTestName(string value) => this.testName = value;

        internal string ClassName
        {
            get => this.className;
            set => this.className = value;
        }

        internal ITestSupportService GetTestService() => this.testService;

        protected override bool IsAsynchronous => true;

        public static void RunAddNewTest(
          IDataConnectionSupport connection,
          string database,
          string className)
        {
            (Devart.Shell.ServiceManager.Shell.ProductInfo as ILicenseInfo)?.ValidateLicense(true);
            // The created test is refreshed only for a Successful state, while the analytics call
            // below runs for any outcome, including cancel or error.
            AddNewTestWizard wizard = new AddNewTestWizard(connection, database, className);
            if (wizard.Execute().State == WizardResultState.Successful)
                wizard.RefreshCreatedTest();
            Devart.Shell.ServiceManager.Analytics?.TrackFeature("UnitTest.Add");
        }

        private bool AskQuestion(string text) => Devart.Shell.ServiceManager.Messages.AskQuestion(Devart.Shell.ServiceManager.MainWindow, text);

        /// <summary>
        /// Formats with the current culture, so numeric or date arguments follow the user's locale.
        /// </summary>
        private string FormatText(string format, params object[] args) => string.Format((IFormatProvider)CultureInfo.CurrentCulture, format, args);

        /// <summary>
        /// Returns at once for a successful result. On error it marks the wizard failed and picks
        /// the description in order: the repository's error text, then the exception message, then
        /// a generic message naming the test. It then ends execution with the close flag false.
        /// </summary>
        private void HandleCreateResult(RepositoryResult result)
        {
            if (!result.IsError)
                return;
            this.wizardResult.State = WizardResultState.Error;
            this.wizardResult.Summary = TestSupportSR.CreateTestFailed;
            this.wizardResult.Description = !string.IsNullOrEmpty(result.ErrorText) ? result.ErrorText : (result.Exception != null ? result.Exception.Message : this.FormatText(TestSupportSR.CreateTestFailedDescription, (object)this.GetTestName()));
            this.OnExecutionDone(new WizardExecutionDoneEventArgs(result.Exception, false));
        }

        private async Task<bool> EnsureTestClassAsync(IProgress progressTarget)
        {
            // Compares the class name with the Name of each object returned by GetTestsAsync,
            // ignoring case. For example, class "MyTests" matches a stored "mytests", so no create
            // call is made and the method returns true.
            if (((IEnumerable<IDbObjectModel>)await this.GetTestService().GetTestsAsync(this.ConnectionSupport, this.Database)).FirstOrDefault<IDbObjectModel>(new Func<IDbObjectModel, bool>(this.IsSameClassName)) != null)
                return true;
            // A creation failure is written into wizardResult by HandleCreateResult; returning
            // false keeps the caller from adding the test.
            RepositoryResult result = await this.GetTestService().CreateTestClassAsync(this.ConnectionSupport, this.Database, this.ClassName, progressTarget);
            this.HandleCreateResult(result);
            return !result.IsError;
        }

        /// <summary>
        /// Declared async void, so the caller does not await it. Its result, and any exception it
        /// raises, are handled inside it.
        /// </summary>
        private async void CreateTest(IProgress progressTarget)
        {
            try
            {
                this.createTestResult = await this.GetTestService().AddTestAsync(this.ConnectionSupport, this.Database, this.ClassName, this.GetTestName(), progressTarget);
                // HandleCreateResult covers the error case, so the block below handles only
                // success and closes using the user's finish-page choice.
                this.HandleCreateResult((RepositoryResult)this.createTestResult);
                if (!this.createTestResult.IsError)
                { 
                    this.wizardResult.State = WizardResultState.Successful;
                    this.wizardResult.Summary = TestSupportSR.CreateTestSucceded;
                    this.wizardResult.Description = this.FormatText(TestSupportSR.CreateTestSuccededDescription, (object)this.GetTestName());
                    this.OnExecutionDone(new WizardExecutionDoneEventArgs((Exception)null, this.GetFinishPage().GetCloseFinishPage()));
                }
            }
            catch (Exception ex)
            {
                // An exception is shown over the wizard window and ExecuteAgain is called, instead
                // of a result state being set.
                Devart.Shell.ServiceManager.Messages.ShowError(this.Window, ex);
                this.ExecuteAgain();
            }
        }

        private void RefreshCreatedTest()
        {
            // Skips the refresh when creation never ran, failed, or returned no object.
            if (this.createTestResult == null || this.createTestResult.IsError || (object)this.createTestResult.Value == null)
                return;
            ObjectExplorerRefresher.Refresh(this.createTestResult.Value);
        }

        /// <summary>
        /// Checks the framework and then adds the class and test. Any exception, or a database
        /// error during install, becomes an error result after the finally block.
        /// </summary>
        protected override async void DoExecuteInternal()
        {
            this.OnExecutionBegun(EventArgs.Empty);
            this.OnProgress(new WizardProgressEventArgs(1, TestSupportSR.CheckFrameworkMessage));
            bool isError = false;
            string errorMsg = (string)null;
            try
            {
                FrameworkInfo repositoryFramework = await this.GetTestService().GetFrameworkAsync(this.ConnectionSupport, this.Database);
                bool needsInstall = false;
                bool shouldInstall = false;
                // The assignments inside the conditions record whether an install is needed. A
                // missing framework asks to install it, and a version ScriptLoader does not
                // support asks to update it; a present, supported framework leaves both flags
                // false.
                if (needsInstall = repositoryFramework == null)
                    shouldInstall = this.AskQuestion(TestSupportSR.AskInstallFramework);
                else if (needsInstall = !ScriptLoader.SupportsVersion(repositoryFramework.TsqltVersion))
                    shouldInstall = this.AskQuestion(TestSupportSR.AskUpdateFramework);
                // Progress is split into weighted children that sum to 1: install 0.6, test class
                // 0.1 and test 0.3.
                CompositeProgress contextProgress = new CompositeProgress();
                IProgress installProgress = contextProgress.CreateChild(0.6, TestSupportSR.InstallTestFramework);
                IProgress addTestClassProgress = contextProgress.CreateChild(0.1, TestSupportSR.CreatingTestClassMessage);
                IProgress addTestProgress = contextProgress.CreateChild(0.3, TestSupportSR.CreatingTestMessage);
                contextProgress.ProgressChanged += new EventHandler<ProgressEventArgs>(this.OnProgressChanged);
                // If the user declines a needed install, execution ends with no error and the
                // close flag true.
                if (needsInstall && !shouldInstall)
                    this.OnExecutionDone(new WizardExecutionDoneEventArgs((Exception)null, true));
                else if (shouldInstall)
                {
                    // Cancel is disabled during the install; the finally block re-enables it on
                    // every path.
                    this.SetButtonsState(WizardButtons.Cancel, false);
                    RepositoryResult repositoryResult = await this.GetTestService().InstallFrameworkAsync(this.ConnectionSupport, this.Database, installProgress);
                    if (isError = repositoryResult.IsError)
                    {
                        // Only database exceptions become an error message here; any other
                        // exception is thrown into the catch below, which uses its message.
                        if (!(repositoryResult.Exception is System.Data.Common.DbException))
                            throw (repositoryResult.Exception);
                        errorMsg = !string.IsNullOrEmpty(repositoryResult.ErrorText) ? repositoryResult.ErrorText : (repositoryResult.Exception != null ? repositoryResult.Exception.Message : TestSupportSR.InstallTestFrameworkFailedDescription);
                    }
                    // These success values are set even when isError is true; in that case the
                    // block after finally replaces them with the error result.
                    this.wizardResult.State = WizardResultState.Successful;
                    this.wizardResult.Description = this.wizardResult.Summary = TestSupportSR.InstallTestFrameworkSucceded;
                    // The test is added only after a clean install and when the test class exists
                    // or was just created.
                    if (!isError && await this.EnsureTestClassAsync(addTestClassProgress))
                        this.CreateTest(addTestProgress);
                }
                else
                {
                    if (await this.EnsureTestClassAsync(addTestClassProgress))
                        this.CreateTest(addTestProgress);
                }
            }
            catch (Exception ex)
            {
                // Keeps an error message already set by a failed install; otherwise it falls back
                // to the exception message. The exception is then traced and passed to the shell
                // handler.
                isError = true;
                if (string.IsNullOrEmpty(errorMsg))
                    errorMsg = ex.Message;
                Devart.Shell.ServiceManager.TraceException((object)this, ex);
                Devart.Shell.ServiceManager.HandleException((object)this, ex);
            }
            finally
            {
                this.SetButtonsState(WizardButtons.Cancel, true);
            }
            // Without an error, completion has already been reported by the decline branch,
            // HandleCreateResult or CreateTest.
            if (!isError)
                return;
            this.wizardResult.State = WizardResultState.Error;
            this.wizardResult.Summary = TestSupportSR.InstallTestFrameworkFailed;
            this.wizardResult.Description = errorMsg;
            this.OnExecutionDone(new WizardExecutionDoneEventArgs());
        }

        protected override void RegisterPages()
        {
            this.RegisterPage(typeof(AddTestPage), "AddTestPage", TestSupportSR.AddTestPage, TestSupportSR.AddTestPageDescription, DbHelpKeywords.NewTestAddTestPage);
            this.RegisterPage(typeof(ProgressPage), "ProgressPage", TestSupportSR.AddTestProgressPage, TestSupportSR.AddTestProgressPageDescription, DbHelpKeywords.NewTestProgressPage);
            this.RegisterPage(typeof(FinishPage), "FinishPage", SR.FinishPage_Caption, Devart.SytaTor.DbStringsRes.FinishPage_Description, DbHelpKeywords.NewTestFinishPage);
        }

        protected override bool CanShowPage(bool loading, string prevPageName, string currentPageName) => true;

        /// <summary>
        /// A page is valid only when the whole input is, so navigation uses the same check as
        /// execution.
        /// </summary>
        protected override bool IsPageValid(string PageName) => this.IsInputValid();

        protected override bool IsWizardValid() => this.IsInputValid();

        protected override bool CanExecuteNow() => this.IsInputValid();

        protected override UISequenceSteps GetUISequenceStep(string pageName)
        {
            switch (pageName)
            {
                case "AddTestPage":
                    return UISequenceSteps.Page_2;
                case "ProgressPage":
                    return UISequenceSteps.Page_3;
                case "FinishPage":
                    return UISequenceSteps.Page_6;
                default:
                    return base.GetUISequenceStep(pageName);
            }
        }

        /// <summary>
        /// Ordinal comparison that ignores case, used to find an existing test class.
        /// </summary>
        private bool IsSameClassName(IDbObjectModel objectModel) => string.Equals(objectModel.Name, this.ClassName, StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Truncates the progress value to an int and passes the event data as the message text.
        /// </summary>
        private void OnProgressChanged(object sender, ProgressEventArgs e) => this.OnProgress(new WizardProgressEventArgs((int)e.Progress, (string)e.Data));
    }
}
