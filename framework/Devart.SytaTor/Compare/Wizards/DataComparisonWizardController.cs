using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Wizards;

namespace Devart.SytaTor.Compare.Wizards
{
	/// <summary>
	/// Checks the pages of a data comparison wizard and tells what a run again has to do afresh
	/// (CompareOperations) from what changed since its settings were stored.
	/// </summary>
	public class DataComparisonWizardController
	{
		/// <summary>
		/// The key of the page where the source and the target are chosen.
		/// </summary>
		public const string ConnectionsPageKey = "PageDataComparisonConnections";

		private readonly DataComparisonSettingsStorage comparisonSettingsStorage = new DataComparisonSettingsStorage();

		public DataComparisonWizardController(IIocContainer container)
		{
			Container = container;
			DataComparison = new SqlDataComparison { Options = new DataComparisonOptions() };
			AllowEditConnections = true;
		}

		protected IIocContainer Container { get; private set; }

		/// <summary>
		/// The comparison the wizard's pages edit.
		/// </summary>
		public virtual DataComparison DataComparison { get; set; }

		/// <summary>
		/// The wizard the controller works for.
		/// </summary>
		public WizardBase Wizard { get; set; }

		/// <summary>
		/// The wizard's window, the owner of the messages.
		/// </summary>
		protected IWin32Window WizardWindow
		{
			get { return Wizard != null ? Wizard.Window : null; }
		}

		protected IMessagesService MessageService
		{
			get { return ServiceManager.Messages; }
		}

		/// <summary>
		/// Whether the connections page lets the user make and edit connections.
		/// </summary>
		public bool AllowEditConnections { get; set; }

		/// <summary>
		/// What the next run does afresh.
		/// </summary>
		public CompareOperationType CompareOperations { get; set; }

		/// <summary>
		/// The settings of the last run.
		/// </summary>
		public DataComparisonSettingsStorage ComparisonSettingsStorage
		{
			get { return comparisonSettingsStorage; }
		}

		/// <summary>
		/// The connections page is valid when both sides are chosen (CheckConnectionsValid); the
		/// other pages always are.
		/// </summary>
		public virtual bool IsPageValid(string pageId)
		{
			return pageId != ConnectionsPageKey || CheckConnectionsValid();
		}

		/// <summary>
		/// True when both sides are chosen; derived controllers add their own checks.
		/// </summary>
		protected virtual bool CheckConnectionsValid()
		{
			return DataComparison != null && DataComparison.SourceProvider != null && DataComparison.TargetProvider != null;
		}

		/// <summary>
		/// Adds to CompareOperations what the changes since the stored settings ask for: other
		/// sides are read afresh; changed mapping or describe options compare again.
		/// </summary>
		public virtual void UpdateCompareChanges(DataComparison changesObject)
		{
			DataComparisonSettingsStorage storage = ComparisonSettingsStorage;
			if (storage.StoredSourceProvider != changesObject.SourceProvider || storage.StoredTargetProvider != changesObject.TargetProvider)
			{
				CompareOperations |= CompareOperationType.Source | CompareOperationType.GetConditions | CompareOperationType.Compare;
			}
			if (storage.Options != null && changesObject.Options != null)
			{
				if (HasDescribeOptionsChanges(changesObject.Options, storage.Options))
				{
					CompareOperations |= CompareOperationType.Source | CompareOperationType.Compare;
				}
				if (HasMappingOptionsChanges(changesObject, changesObject.Options, storage.Options))
				{
					CompareOperations |= CompareOperationType.GetConditions | CompareOperationType.Compare;
				}
			}
		}

		/// <summary>
		/// Whether an option that changes the table and column mapping changed; none here.
		/// </summary>
		protected virtual bool HasMappingOptionsChanges(DataComparison comparisonData, IOptionGroup options, IOptionGroup previousOptions)
		{
			return false;
		}

		/// <summary>
		/// Whether an option that changes how the objects are read changed; none here.
		/// </summary>
		protected virtual bool HasDescribeOptionsChanges(IOptionGroup options, IOptionGroup previousOptions)
		{
			return false;
		}

		/// <summary>
		/// True when the option is in both groups (or one of them) with different values.
		/// </summary>
		protected static bool OptionIsChanged<T>(string name, IOptionGroup options, IOptionGroup previousOptions)
		{
			bool supported = options != null && options.IsOptionSupported(name);
			bool previousSupported = previousOptions != null && previousOptions.IsOptionSupported(name);
			if (!supported || !previousSupported)
			{
				return supported != previousSupported;
			}
			return !Equals(options.GetValue<T>(name), previousOptions.GetValue<T>(name));
		}
	}
}
