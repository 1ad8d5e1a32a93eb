/*
 * Supplies the comparison-options wizard page with settings from the schema comparison held by the
 * owning wizard. The page also gets a fixed controller name and arguments file name, and argument
 * saving is routed back to that wizard. Comparison, option setup and saving cast Wizard to
 * SchemaComparisonWizard.
 */
using Devart.SytaTor.Compare.UI.CompareOptions;

namespace Devart.SytaTor.Compare.Wizards
{
    public class SchemaComparisonOptionsPage : DatabaseComparisonOptionsPage
    {
		public SchemaComparisonOptionsPage(Devart.Shell.IWizard wizard)
			: base(wizard)
		{
		}

		protected virtual bool ShowDescriptions
		{
			get
			{
				return false;
			}
		}

		protected override string OptionsControllerName
		{
			get
			{
				return "SchemaComparisonOptionGroupController";
			}
		}

		protected override string ArgsFileName
		{
			get
			{
				return "SchemaCompareArgs.txt";
			}
		}

		protected override object Comparison
		{
			get
			{
				return ((SchemaComparisonWizard)Wizard).SchemaComparison;
			}
		}

		protected override void InitializeComparisonOptions()
		{
			SchemaComparison	comparison = ((SchemaComparisonWizard)Wizard).SchemaComparison;
			ComparisonOptions = comparison.Options.ComparisonOptions;
			// Reads the virtual ShowDescriptions, which is false here, so a subclass can turn
			// descriptions on by overriding it.
			OptionsEditControl.ShowDescription = ShowDescriptions;
		}

		protected override void SaveArgumentsFile(string fileName)
		{
			((SchemaComparisonWizard)Wizard).SaveArgumentsFile(fileName);
		}
	}
}
