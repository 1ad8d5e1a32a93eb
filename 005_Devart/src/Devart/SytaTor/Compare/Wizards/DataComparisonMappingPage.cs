using Devart.Shell;

namespace Devart.SytaTor.Compare.Wizards
{
	/// <summary>
	/// The mapping page of a data comparison wizard: the table pairs of the wizard's comparison,
	/// made and kept up to date by the container's DataComparisonMappingPageController; leaving
	/// the page makes the included pairs the comparison's.
	/// </summary>
	public class DataComparisonMappingPage : DatabaseComparisonMappingPage
	{
		private DataComparisonMappingPageController controller;

		public DataComparisonMappingPage(IWizard wizard)
			: base(wizard)
		{
		}

		protected override void LoadStateInternal(bool forward)
		{
			base.LoadStateInternal(forward);
			DataComparisonWizard wizard = (DataComparisonWizard)Wizard;
			if (controller == null)
			{
				controller = wizard.Container != null && wizard.Container.IsRegistered<DataComparisonMappingPageController>()
					? wizard.Container.Resolve<DataComparisonMappingPageController>(wizard.Container)
					: new DataComparisonMappingPageController(wizard.Container);
				controller.Initialize(wizard, this, wizard.Controller.DataComparison, ServiceManager.Messages);
				controller.StartMapping(true, ResetMapType.Reset);
			}
			else if ((wizard.Controller.CompareOperations & CompareOperationType.GenerateXmlMappings) != 0)
			{
				controller.StartMapping(true, ResetMapType.Reset);
			}
		}

		public override void SaveState()
		{
			base.SaveState();
			DataComparison comparison = ((DataComparisonWizard)Wizard).Controller.DataComparison;
			comparison.Objects.Clear();
			foreach (DataComparisonObject pair in GetIncludedPairs())
			{
				comparison.Objects.Add(pair);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && controller != null)
			{
				controller.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
