/*
 * Installs a sample database for the test framework on a given connection.
 * RunInstallSampleDatabase validates the license, builds the wizard with the connection, runs it
 * and returns its result. Database starts null and must be set before validation passes, since
 * IsWizardValid gates every page and the execution. DoExecuteInternal disables Cancel, forwards
 * service progress to the wizard, and records success or failure in wizardResult before signalling
 * completion.
 */
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.TestSupport.SqlServer;
using Devart.SytaTor.TestSupport.SqlServer.UI.Wizards.Pages;
using Devart.SytaTor.Utils;
using Devart.SytaTor.Wizards;
using Devart.Shell;
using Devart.Shell.Wizards;
using System;
using Devart.SytaTor;

namespace DatabaseServices
{
    internal class InstallSampleDatabaseWizard : SytaTorWizard
    {
        private string database;

        /// <summary>
        /// Takes its container from the SQL provider id, the same as TestWizardBase. Navigation
        /// buttons and backing out are turned off.
        /// </summary>
        public InstallSampleDatabaseWizard()
            : base(Devart.Shell.ServiceManager.GetContainer(Devart.SytaTor.Constants.SqlProviderId))
        {
            this.Name = "InstallSampleDatabaseWizard";
            this.actionText = TestSupportSR.InstallTestFrameworkAction;
            this.allowBackOut = false;
            this.needsNavigationButtons = false;
            this.Caption = TestSupportSR.InstallSampleDatabaseCaption;
        }

        public string Database
        {
            get => this.database;
            set => this.database = value;
        }

        public static WizardResult RunInstallSampleDatabase(IDataConnectionSupport connection)
        {
            (Devart.Shell.ServiceManager.Shell.ProductInfo as ILicenseInfo)?.ValidateLicense(true);
            // The returned result carries the state and text that DoExecuteInternal set.
            return new InstallSampleDatabaseWizard() { ConnectionSupport = connection }.Execute();
        }

        protected override bool IsAsynchronous => true;

        protected override async void DoExecuteInternal()
        {
            // Cancel is turned off before the install starts.
            this.SetButtonsState(WizardButtons.Cancel, false);
            SimpleProgress progress = new SimpleProgress();
            progress.ProgressChanged += new EventHandler<ProgressEventArgs>(this.OnProgressChanged);
            // The SimpleProgress events are relayed through OnProgressChanged to the wizard's
            // progress page.
            RepositoryResult repositoryResult = await Devart.Shell.ServiceManager.GetService<ITestSupportService>().InstallSampleDatabaseAsync(this.ConnectionSupport, this.Database, progress);
            // On failure the description is the repository error text alone. On success it names
            // the target database, and usage is tracked only in that case.
            if (repositoryResult.IsError)
            {
                this.wizardResult.State = WizardResultState.Error;
                this.wizardResult.Summary = TestSupportSR.InstallSampleDatabaseFailed;
                this.wizardResult.Description = repositoryResult.ErrorText;
            }
            else
            {
                this.wizardResult.State = WizardResultState.Successful;
                this.wizardResult.Summary = TestSupportSR.SampleDatabaseInstalled;
                this.wizardResult.Description = string.Format(TestSupportSR.SampleDatabaseInstalledDescription, (object)this.Database);
                Devart.Shell.ServiceManager.Analytics?.TrackFeature("UnitTest.InstallSampleDatabase");
            }
            this.OnExecutionDone(new WizardExecutionDoneEventArgs());
        }

        /// <summary>
        /// Maps the target and progress pages to sequence steps; any other name, including
        /// FinishPage, uses the base mapping.
        /// </summary>
        protected override UISequenceSteps GetUISequenceStep(string pageName)
        {
            switch (pageName)
            {
                case "TargetPage":
                    return UISequenceSteps.Page_2;
                case "ProgressPage":
                    return UISequenceSteps.Page_3;
                default:
                    return base.GetUISequenceStep(pageName);
            }
        }

        protected override bool CanShowPage(bool loading, string prevPageName, string currentPageName) => true;

        protected override bool IsPageValid(string PageName) => this.IsWizardValid();

        /// <summary>
        /// Requires a connection whose CLR option ScriptLoader accepts and a non-empty database
        /// name; IsPageValid and CanExecuteNow reuse this check.
        /// </summary>
        protected override bool IsWizardValid() => this.ConnectionSupport != null && ScriptLoader.IsClrOptionSupported(this.ConnectionSupport) && !string.IsNullOrEmpty(this.Database);

        protected override bool CanExecuteNow() => this.IsWizardValid();

        protected override void RegisterPages()
        {
            this.RegisterPage(typeof(InstallSampleDatabaseTargetPage), "TargetPage", TestSupportSR.InstallSampleDatabasePageCaption, TestSupportSR.InstallSampleDatabaseDescription, DbHelpKeywords.InstallSampleDatabaseTargetPage);
            this.RegisterPage(typeof(ProgressPage), "ProgressPage", TestSupportSR.InstallSampleDatabaseProgress, TestSupportSR.InstallSampleDatabaseProgressDescription, DbHelpKeywords.InstallSampleDatabaseProgressPage);
            this.RegisterPage(typeof(FinishPage), "FinishPage", SR.FinishPage_Caption, Devart.SytaTor.DbStringsRes.FinishPage_Description, DbHelpKeywords.InstallSampleDatabaseFinishPage);
        }

        /// <summary>
        /// Truncates progress to an int and uses the event data as the message.
        /// </summary>
        private void OnProgressChanged(object sender, ProgressEventArgs e) => this.OnProgress(new WizardProgressEventArgs((int)e.Progress, (string)e.Data));
    }
}
