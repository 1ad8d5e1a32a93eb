using System;
using Devart.Shell;
using Devart.Shell.Wizards;

namespace Devart.SytaTor.Compare.Wizards
{
	/// <summary>
	/// The wizard that synchronizes a data comparison: its pages are the options page
	/// (OptionsPage), the before and after scripts and the output page (OutputPage); executing it
	/// writes the DML script of the included table pairs to the file or runs it on the changed
	/// database.
	/// </summary>
	public abstract class DataSynchronizationWizard : DatabaseSynchronizationWizard<DataComparisonObject>
	{
		/// <summary>
		/// The synchronization the wizard runs.
		/// </summary>
		protected IDataSynchronization databaseSynchronization;

		protected DataSynchronizationWizard(IIocContainer container)
			: base(container)
		{
			actionText = "Synchronize";
		}

		/// <summary>
		/// The wizard's caption.
		/// </summary>
		protected virtual string WizardCaption
		{
			get { return "Data Synchronization Wizard"; }
		}

		/// <summary>
		/// Whether the wizard offers to save the synchronization as command-line arguments.
		/// </summary>
		protected virtual bool AllowSaveToCommandLine
		{
			get { return false; }
		}

		/// <summary>
		/// The type of the output page.
		/// </summary>
		protected abstract Type OutputPage { get; }

		/// <summary>
		/// The type of the options page.
		/// </summary>
		protected abstract Type OptionsPage { get; }

		/// <summary>
		/// True when the comparison was loaded from its document file (SavedDocumentFilePath).
		/// </summary>
		public bool FromSavedDocument
		{
			get { return !string.IsNullOrEmpty(SavedDocumentFilePath); }
		}

		/// <summary>
		/// The comparison document file the comparison was loaded from; null for a new one.
		/// </summary>
		public string SavedDocumentFilePath { get; set; }

		/// <summary>
		/// The synchronization the wizard runs; setting it takes its options as the wizard's.
		/// </summary>
		public DataSynchronization Synchronization
		{
			get { return (DataSynchronization)databaseSynchronization; }
			set
			{
				databaseSynchronization = value;
				Options = value != null ? value.Options : null;
			}
		}

		public override ISynchronizationRoutine SynchronizationRoutine
		{
			get { return databaseSynchronization; }
		}

		/// <summary>
		/// The connection of the changed database.
		/// </summary>
		public override IDataConnectionSupport ConnectionSupport
		{
			get
			{
				DatabaseMetadataProvider database = ChangedProvider as DatabaseMetadataProvider;
				return database != null ? database.ConnectionSupport : base.ConnectionSupport;
			}
			set { base.ConnectionSupport = value; }
		}

		/// <summary>
		/// Saves the synchronization as command-line arguments (when AllowSaveToCommandLine).
		/// </summary>
		public virtual void SaveAsCommandLine()
		{
		}

		protected override void RegisterPages()
		{
			Caption = WizardCaption;
			RegisterPage(OptionsPage, "PageDataSynchronizationOptions", "Options", "Choose how the rows are synchronized.", null);
			RegisterPage(typeof(DataSynchronizationAdditionalScriptsPage), "PageDataSynchronizationAdditionalScripts", "Additional Scripts", "Choose the scripts run before and after the changes.", null);
			RegisterPage(OutputPage, "PageDatabaseSynchronizationOutput", "Output", "Choose where the synchronization script goes.", null);
		}

		/// <summary>
		/// Whether the wizard's input lets it execute (asked for its buttons); IsWizardValid is
		/// asked when it starts to.
		/// </summary>
		protected override bool CanExecuteNow()
		{
			return databaseSynchronization != null;
		}
	}
}
