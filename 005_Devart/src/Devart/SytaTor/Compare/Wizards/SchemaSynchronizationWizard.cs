using System;
using Devart.Shell;
using Devart.Shell.Wizards;

namespace Devart.SytaTor.Compare.Wizards
{
	/// <summary>
	/// The wizard that synchronizes a schema comparison: its pages are the options page
	/// (GeneralPageType), the before and after scripts and the output page (OutputPageType);
	/// executing it writes the script of the included pairs to the file or runs it on the target.
	/// </summary>
	public abstract class SchemaSynchronizationWizard : DatabaseSynchronizationWizard<SchemaComparisonObject>
	{
		private SchemaSynchronization synchronization;

		protected SchemaSynchronizationWizard(IIocContainer container)
			: base(container)
		{
			Caption = "Schema Synchronization Wizard";
			actionText = "Synchronize";
		}

		/// <summary>
		/// The type of the options page.
		/// </summary>
		protected abstract Type GeneralPageType { get; }

		/// <summary>
		/// The type of the output page.
		/// </summary>
		protected abstract Type OutputPageType { get; }

		/// <summary>
		/// The synchronization the wizard runs; setting it takes its options as the wizard's.
		/// </summary>
		public SchemaSynchronization Synchronization
		{
			get { return synchronization; }
			set
			{
				synchronization = value;
				Options = value != null ? value.Options : null;
				OnOptionsSet();
			}
		}

		public override ISynchronizationRoutine SynchronizationRoutine
		{
			get { return synchronization; }
		}

		/// <summary>
		/// The side the script changes.
		/// </summary>
		public override IMetadataProvider TargetProvider
		{
			get { return synchronization != null ? synchronization.ChangedProvider : null; }
		}

		/// <summary>
		/// Called once Options is set; derived wizards fill options from the target.
		/// </summary>
		protected virtual void OnOptionsSet()
		{
		}

		protected override void RegisterPages()
		{
			RegisterPage(GeneralPageType, "PageSchemaSynchronizationOptions", "Options", "Choose how the target is synchronized.", null);
			RegisterPage(typeof(DatabaseSynchronizationAdditionalScriptsPage<SchemaComparisonObject>), "PageSchemaSynchronizationAdditionalScripts", "Additional Scripts", "Choose the scripts run before and after the changes.", null);
			RegisterPage(OutputPageType, "PageSchemaSynchronizationOutput", "Output", "Choose where the synchronization script goes.", null);
		}
	}
}
