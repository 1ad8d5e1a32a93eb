using System;
using System.Globalization;
using System.IO;
using Devart.Shell;
using Devart.Shell.Wizards;
using Devart.SytaTor.SchemaTools.Wizards;
using Devart.SytaTor.SchemaTools.Wizards.ViewModels;

namespace Devart.SytaTor.SchemaTools
{
	/// <summary>
	/// The Execute Script wizard: its connection step (the provider's
	/// ExecuteScriptConnectionViewModelBase from the container) chooses the script file and the
	/// database; executing runs the script's batches there (ScriptRunner).
	/// </summary>
	public class ExecuteScriptWizard : WizardBase
	{
		public const string ConnectionPageKey = "Connection";

		private readonly IIocContainer container;
		private ExecuteScriptConnectionViewModelBase connectionViewModel;

		public ExecuteScriptWizard(IIocContainer container, IDataConnectionSupport connectionSupport)
		{
			this.container = container;
			ConnectionSupport = connectionSupport;
			Caption = SchemaToolsSR.ExecuteScriptWizardCaption;
			actionText = SchemaToolsSR.ExecuteScriptWizardCaption;
		}

		public IDataConnectionSupport ConnectionSupport { get; private set; }

		/// <summary>
		/// The database the script runs in; null: the database the script names.
		/// </summary>
		public string Database { get; set; }

		public string FileName { get; set; }

		/// <summary>
		/// The batches the last execution ran.
		/// </summary>
		public int ExecutedBatches { get; private set; }

		/// <summary>
		/// The connection step, made by the provider's container for this wizard.
		/// </summary>
		public ExecuteScriptConnectionViewModelBase ConnectionViewModel
		{
			get
			{
				if (connectionViewModel == null)
				{
					connectionViewModel = container.Resolve<ExecuteScriptConnectionViewModelBase>(this);
				}
				return connectionViewModel;
			}
		}

		protected override void RegisterPages()
		{
			RegisterPage(typeof(ExecuteScriptConnectionPage), ConnectionPageKey, SchemaToolsSR.ExecuteScriptConnectionPageCaption, SchemaToolsSR.ExecuteScriptConnectionPageDescription, null);
			RegisterPage(typeof(ProgressPage), "Progress", SchemaToolsSR.ExecuteScriptWizardCaption, null, null);
			RegisterPage(typeof(FinishPage), "Finish", SchemaToolsSR.ExecuteScriptWizardCaption, null, null);
		}

		protected override bool IsWizardValid()
		{
			return ConnectionViewModel.CanContinue;
		}

		protected override void DoExecuteInternal()
		{
			OnExecutionBegun(EventArgs.Empty);
			ExecutedBatches = ScriptRunner.Run(ConnectionSupport, Database, File.ReadAllText(FileName));
			wizardResult.State = WizardResultState.Successful;
			wizardResult.Summary = string.Format(CultureInfo.CurrentCulture, SchemaToolsSR.ExecuteScriptDone, ExecutedBatches);
			OnExecutionDone(new WizardExecutionDoneEventArgs(null, false));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && connectionViewModel != null)
			{
				connectionViewModel.Dispose();
				connectionViewModel = null;
			}
			base.Dispose(disposing);
		}
	}
}
