/*
 * Removes the test framework from a fixed database, with no input page, and requests execution
 * from its constructor. CanExecuteNow is always true, and every button is disabled when the form
 * loads, so the run moves from progress to finish without user navigation. DoExecuteInternal calls
 * the service's uninstall and forwards progress with a fixed message. It then reports failure with
 * the service error text, or success with the user's close-finish-page choice.
 */
using Devart.SytaTor;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.TestSupport.SqlServer;
using Devart.SytaTor.Utils;
using Devart.Shell;
using Devart.Shell.Wizards;
using System;
using System.Windows.Forms;

namespace DatabaseServices
{
    internal class UninstallTestFrameworkWizard : TestWizardBase
    {
        /// <summary>
        /// Used in place of ConnectionSupport, which this class never sets.
        /// </summary>
        private readonly IDataConnectionSupport connection;
        private readonly string database;

        public UninstallTestFrameworkWizard(IDataConnectionSupport connection, string database)
        {
            this.connection = connection;
            this.database = database;
            this.Name = "UninstallTestFrameworkWizard";
            this.allowBackOut = false;
            this.needsNavigationButtons = false;
            this.actionText = TestSupportSR.UninstallTestFrameworkAction;
            this.Caption = TestSupportSR.UninstallTestFrameworkCaption;
            // Execution is requested last, after the fields it reads have been assigned.
            this.DoExecute();
        }

        protected override bool IsAsynchronous => true;

        protected override WizardForm CreateWizardForm()
        {
            // Hooks Load on the base-built form, so the buttons are disabled once the form exists.
            WizardForm form = base.CreateWizardForm();
            ((Form)form).Load += new EventHandler(this.OnFormLoad);
            return form;
        }

        protected override bool CanExecuteNow() => true;

        protected override async void DoExecuteInternal()
        {
            SimpleProgress progress = new SimpleProgress();
            progress.ProgressChanged += new EventHandler<ProgressEventArgs>(this.OnProgressChanged);
            RepositoryResult result = await Devart.Shell.ServiceManager.GetService<ITestSupportService>().UninstallFrameworkAsync(this.connection, this.database, progress);
            if (result.IsError)
            {
                this.wizardResult.Description = result.ErrorText;
                this.wizardResult.Summary = TestSupportSR.UninstallFailed;
                this.wizardResult.State = WizardResultState.Error;
                this.OnExecutionDone(new WizardExecutionDoneEventArgs());
            }
            else
            {
                this.wizardResult.Summary = TestSupportSR.FrameworkUninstalled;
                this.wizardResult.State = WizardResultState.Successful;
                // Success closes according to the flag stored in the finish form, and analytics
                // are tracked only on success.
                this.OnExecutionDone(new WizardExecutionDoneEventArgs((Exception)null, this.GetFinishPage().GetCloseFinishPage()));
                Devart.Shell.ServiceManager.Analytics?.TrackFeature("UnitTest.Uninstall");
            }
        }

        /// <summary>
        /// Maps the two registered pages to sequence steps; other names use the base mapping.
        /// </summary>
        protected override UISequenceSteps GetUISequenceStep(string pageName)
        {
            switch (pageName)
            {
                case "ProgressPage":
                    return UISequenceSteps.Page_3;
                case "FinishPage":
                    return UISequenceSteps.Page_6;
                default:
                    return base.GetUISequenceStep(pageName);
            }
        }

        protected override bool CanShowPage(bool loading, string prevPageName, string currentPageName) => true;

        protected override void RegisterPages()
        {
            this.RegisterPage(typeof(ProgressPage), "ProgressPage", TestSupportSR.UninstallingTestFramework, TestSupportSR.UninstallingTestFrameworkDescription, DbHelpKeywords.UninstallTestFrameworkProgressPage);
            this.RegisterPage(typeof(FinishPage), "FinishPage", SR.FinishPage_Caption, Devart.SytaTor.DbStringsRes.FinishPage_Description, DbHelpKeywords.UninstallTestFrameworkFinishPage);
        }

        /// <summary>
        /// Disables every navigation button, including Cancel.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e) => this.SetButtonsState(WizardButtons.Next | WizardButtons.Previous | WizardButtons.Finish | WizardButtons.Cancel | WizardButtons.Help, false);

        /// <summary>
        /// Sends the truncated progress value with a constant message and ignores the event's data.
        /// </summary>
        private void OnProgressChanged(object sender, ProgressEventArgs e) => this.OnProgress(new WizardProgressEventArgs((int)e.Progress, TestSupportSR.UninstallingTestFramework));
    }
}
