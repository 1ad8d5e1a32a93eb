/*
 * Adapts the generic synchronization output page to data comparisons through three fixed property
 * overrides that the base page reads.
 */
using Devart.SytaTor.Compare.UI.Wizards.DatabaseSynchronization;

namespace Devart.SytaTor.Compare.Wizards
{
    public class DataSynchronizationOutputPage : DatabaseSynchronizationOutputPage<DataComparisonObject>
    {
		public DataSynchronizationOutputPage(Devart.Shell.IWizard wizard)
			: base(wizard)
		{
		}

		protected override int VerticalOffset
		{
			get
			{
				return 80;
			}
		}

		protected override bool ShowSynchronizationDirection
		{
			get
			{
				return true;
			}
		}

		protected override bool CanChangeScriptsFolderStructure
		{
			get
			{
				// Always false, so the base page treats the scripts folder structure as fixed
				// here.
				return false;
			}
		}
	}
}
