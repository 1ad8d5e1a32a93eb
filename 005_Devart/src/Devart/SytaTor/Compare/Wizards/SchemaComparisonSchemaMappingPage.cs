using Devart.Shell;
using Devart.Shell.Wizards;

namespace Devart.SytaTor.Compare.Wizards
{
	/// <summary>
	/// The page of a schema comparison wizard where source schemas are mapped to target schemas.
	/// </summary>
	public abstract class SchemaComparisonSchemaMappingPage : WizardPage
	{
		protected SchemaComparisonSchemaMappingPage(IWizard wizard)
			: base(wizard)
		{
		}

		/// <summary>
		/// The schema comparison wizard the page is shown in.
		/// </summary>
		public new SchemaComparisonWizard Wizard
		{
			get { return (SchemaComparisonWizard)base.Wizard; }
		}
	}
}
