using Devart.Shell;
using Devart.Shell.Wizards;
using Devart.SytaTor.Wizards;

namespace Devart.SytaTor.Compare.Wizards
{
	/// <summary>
	/// The wizard that sets up a data comparison: its pages edit the controller's DataComparison;
	/// executing it compares the rows of the two sides.
	/// </summary>
	public abstract class DataComparisonWizard : SytaTorWizard, IDataComparisonWizard
	{
		private DataComparisonWizardController controller;

		protected DataComparisonWizard(IIocContainer container)
			: base(container)
		{
		}

		/// <summary>
		/// Checks the pages and keeps the comparison: the container's DataComparisonWizardController.
		/// </summary>
		public DataComparisonWizardController Controller
		{
			get
			{
				if (controller == null)
				{
					controller = Container != null && Container.IsRegistered<DataComparisonWizardController>()
						? Container.Resolve<DataComparisonWizardController>(Container)
						: new DataComparisonWizardController(Container);
					controller.Wizard = this;
				}
				return controller;
			}
		}

		/// <summary>
		/// Whether the options page offers to save the comparison as command-line arguments.
		/// </summary>
		protected virtual bool AllowSaveToCommandLine
		{
			get { return false; }
		}

		protected override bool IsPageValid(string pageKey)
		{
			return Controller.IsPageValid(pageKey) && base.IsPageValid(pageKey);
		}

		protected override bool IsWizardValid()
		{
			return Controller.IsPageValid(DataComparisonWizardController.ConnectionsPageKey);
		}

		/// <summary>
		/// Compares the rows of the two sides.
		/// </summary>
		protected override void DoExecuteInternal()
		{
			DataComparison dataComparison = Controller.DataComparison;
			Controller.UpdateCompareChanges(dataComparison);
			dataComparison.Compare();
			Controller.ComparisonSettingsStorage.StoreSettings(dataComparison);
			Controller.CompareOperations = CompareOperationType.None;
			wizardResult.State = WizardResultState.Successful;
			OnExecutionDone(new WizardExecutionDoneEventArgs(null, true));
		}
	}
}
