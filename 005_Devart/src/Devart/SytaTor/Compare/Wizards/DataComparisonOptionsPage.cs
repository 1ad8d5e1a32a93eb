using Devart.Shell;
using Devart.SytaTor.Compare.UI.CompareOptions;

namespace Devart.SytaTor.Compare.Wizards
{
	/// <summary>
	/// The options page of a data comparison wizard: it edits the options of the wizard's
	/// comparison under the rules of the container's data comparison option controller.
	/// </summary>
	public abstract class DataComparisonOptionsPage : DatabaseComparisonOptionsPage
	{
		protected DataComparisonOptionsPage(IWizard wizard)
			: base(wizard)
		{
		}

		protected override string OptionsControllerName
		{
			get { return "DataComparisonOptionGroupController"; }
		}

		protected override string ArgsFileName
		{
			get { return "DataCompareArgs.txt"; }
		}

		protected override object Comparison
		{
			get { return ((DataComparisonWizard)Wizard).Controller.DataComparison; }
		}

		protected override void InitializeComparisonOptions()
		{
			OptionsEditControl.ShowDescription = true;
			ComparisonOptions = ((DataComparisonWizard)Wizard).Controller.DataComparison.Options;
		}

		/// <summary>
		/// Writes the command-line arguments of the comparison as set up (see the wizard's
		/// SaveArgumentsFile).
		/// </summary>
		protected override void SaveArgumentsFile(string fileName)
		{
			((DataComparisonWizard)Wizard).SaveArgumentsFile(fileName);
		}
	}
}
