/*
 * Runs a wizard that installs a test framework into a chosen database over a data connection, then
 * reports the outcome. LaunchInstallWizard checks the license if the shell exposes one, builds the
 * wizard with a connection and database name, and executes it. Setting ConnectionSupport or
 * Database re-evaluates the Next button through IsInputComplete. IsInputComplete also needs the
 * target-ready flag, which callers set with SetTargetReady. Execution runs asynchronously: the
 * install service reports progress that is forwarded to the wizard. The outcome is written to
 * wizardResult, and OnExecutionDone then signals that execution has finished.
 */
using Devart.SytaTor;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.UI.Interfaces;
using Devart.SytaTor.Utils;
using Devart.SytaTor.Wizards;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Wizards;
using System;
using System.Runtime.CompilerServices;
using System.Data.Common;

namespace DatabaseServices
{
	internal class TestFrameworkInstallWizard : SytaTorWizard
	{
		/// <summary>
		/// Private, so instances come only from LaunchInstallWizard. The wizard cannot be backed
		/// out of and shows no navigation buttons.
		/// </summary>
		private TestFrameworkInstallWizard()
			: base(ServiceManager.GetContainer(Devart.SytaTor.Constants.SqlProviderId))
		{
			Name = "InstallTestFrameworkWizard";
			this._testSupportService = ServiceManager.GetService<ITestSupportService>();
			actionText = TestSupportSR.InstallTestFrameworkAction;
			allowBackOut = false;
			needsNavigationButtons = false;
			Caption = TestSupportSR.InstallTestFrameworkCaption;
			HeaderImage = XamlImage.Load(Devart.SytaTor.Resources.SqlServer.Resources.InstallFramework, 48, 48);
		}

		string _database;

		/// <summary>
		/// Stays false until SetTargetReady(true) is called, and until then IsInputComplete returns
		/// false.
		/// </summary>
		bool _targetReady;

		readonly ITestSupportService _testSupportService;

		/// <summary>
		/// Gates the Next button, page validity, wizard validity and CanExecuteNow, so all four
		/// depend on the same three conditions.
		/// </summary>
		public bool IsInputComplete()
		{
			return ConnectionSupport != null && !string.IsNullOrEmpty(Database) && GetTargetReady();
		}

		public override IDataConnectionSupport ConnectionSupport
		{
			get => base.ConnectionSupport;
			set
			{
				base.ConnectionSupport = value;
				// Re-evaluates Next on every assignment, even when the same connection is set
				// again.
				this.SetButtonsState(WizardButtons.Next, IsInputComplete());
			}
		}

		internal string Database
		{
			get => this._database;
			set
			{
				// Buttons are refreshed only on a real change: assigning "db1" twice refreshes
				// them once.
				if (value != this._database)
				{
					this._database = value;
					this.SetButtonsState(WizardButtons.Next, IsInputComplete());
				}
			}
		}

		internal bool GetTargetReady()
		{
			return this._targetReady;
		}

		/// <summary>
		/// Does not refresh the buttons itself, so the new flag is seen only at the next
		/// IsInputComplete call.
		/// </summary>
		internal void SetTargetReady(bool value)
		{
			this._targetReady = value;
		}

		internal ITestSupportService GetInstaller()
		{
			return this._testSupportService;
		}

		protected override bool IsAsynchronous => true;


		public static WizardResult LaunchInstallWizard(IDataConnectionSupport connectionSupport, string database)
		{
			// If the product info does not implement ILicenseInfo, the license check is skipped.
			ILicenseInfo licenseInfo = ServiceManager.Shell.ProductInfo as ILicenseInfo;
			if (licenseInfo != null)
				licenseInfo.ValidateLicense(true);

			// The initializer runs after the constructor, so each assignment goes through a setter
			// that updates the Next button.
			var wizard = new TestFrameworkInstallWizard
			{
				ConnectionSupport = connectionSupport,
				Database = database,
			};

			return wizard.Execute();
		}

		/// <summary>
		/// Because this is async void, it returns to the caller at the first await. Completion is
		/// signaled only by OnExecutionDone at the end.
		/// </summary>
		protected override async void DoExecuteInternal()
		{
			SimpleProgress operation = new SimpleProgress();

			operation.ProgressChanged += new EventHandler<ProgressEventArgs>(operation_ShowProgress);

			bool isError = false;
			string errorMsg = TestSupportSR.InstallTestFrameworkFailedDescription;

			try
			{
				// Finish stays disabled while installing and is re-enabled in the finally block,
				// even when the install throws.
				this.SetButtonsState(WizardButtons.Finish, false);

				Devart.SytaTor.TestSupport.SqlServer.RepositoryResult result = await GetInstaller().InstallFrameworkAsync(ConnectionSupport, Database, operation);

				if (isError = result.IsError)
				{
					// Exceptions other than DbException are rethrown into the catch block to be
					// traced and handled. A DbException is reported only through errorMsg.
					if (result.Exception != null && !(result.Exception is DbException))
						throw result.Exception;

					// ErrorText is used first, then the exception message, then the default
					// failure text. Example: with empty ErrorText and a DbException whose message
					// is "Login failed", the description becomes "Login failed".
					errorMsg = string.IsNullOrEmpty(result.ErrorText) ? result.Exception != null ? result.Exception.Message : errorMsg : result.ErrorText;
				}
			}
			catch (Exception ex)
			{
				// On this path errorMsg still holds the default failure description.
				isError = true;

				ServiceManager.TraceException(this, ex);
				ServiceManager.HandleException(this, ex);
			}
			finally
			{
				this.SetButtonsState(WizardButtons.Finish, true);
			}

			if (isError)
			{
				wizardResult.State = WizardResultState.Error;
				wizardResult.Summary = TestSupportSR.InstallTestFrameworkFailed;
				wizardResult.Description = errorMsg;
			}
			else
			{
				wizardResult.State = WizardResultState.Successful;
				wizardResult.Summary = TestSupportSR.InstallTestFrameworkSucceded;
				wizardResult.Description = string.Format(TestSupportSR.InstallTestFrameworkDescription, ScriptLoader.FrameworkVersion);
				ServiceManager.Analytics?.TrackFeature("UnitTest.Install");
			}

			// Raised on both success and failure, after wizardResult is filled.
			OnExecutionDone(new WizardExecutionDoneEventArgs());
		}

		protected override bool CanShowPage(bool wasFinishedAtLeastOnce, string pageKey, string nextPageKey) => true;

		protected override bool IsPageValid(string pageKey)
		{
			return this.IsInputComplete();
		}

		protected override bool IsWizardValid()
		{
			return this.IsInputComplete();
		}

		protected override bool CanExecuteNow()
		{
			return this.IsInputComplete();
		}

		/// <summary>
		/// Any page key other than these two, including "FinishPage", gets the base class's step.
		/// </summary>
		protected override UISequenceSteps GetUISequenceStep(string pageKey)
		{
			switch (pageKey)
			{
				case "TargetPage":
					return UISequenceSteps.InitPage;
				case "ProgressPage":
					return UISequenceSteps.Last;
				default:
					return base.GetUISequenceStep(pageKey);
			}
		}

		protected override void RegisterPages()
		{
			this.RegisterPage(typeof(TestFrameworkTargetPage), "TargetPage", TestSupportSR.InstalltSQLtFramework, TestSupportSR.TargetPageDescription, DbHelpKeywords.InstallTestFrameworkTargetPage);
			this.RegisterPage(typeof(ProgressPage), "ProgressPage", TestSupportSR.InstallProgressPage, TestSupportSR.InstallProgressPageDescription, DbHelpKeywords.InstallTestFrameworkProgressPage);
			this.RegisterPage(typeof(FinishPage), "FinishPage", Devart.SytaTor.SR.FinishPage_Caption, Devart.SytaTor.DbStringsRes.FinishPage_Description, DbHelpKeywords.InstallTestFrameworkFinishPage);
		}

		void operation_ShowProgress(object sender, ProgressEventArgs e)
		{
			// The progress value is converted to int, and the same status text is shown for every
			// update.
			this.OnProgress(new WizardProgressEventArgs((int)e.Progress, TestSupportSR.InstallingTestFramework));
		}
	}
}
