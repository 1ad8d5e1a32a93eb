using Devart.Shell;

namespace Devart.SytaTor.Compare.Wizards
{
	/// <summary>
	/// The page of a schema comparison wizard where the source and the target are chosen: each
	/// change of a side makes the comparison's metadata provider of that side again.
	/// </summary>
	public abstract class SchemaComparisonSourceTargetPage : ComparisonSourceTargetPage<SchemaComparisonObject>
	{
		protected SchemaComparisonSourceTargetPage(IWizard wizard)
			: base(wizard)
		{
		}

		/// <summary>
		/// Whether a database project can be a side.
		/// </summary>
		protected virtual bool IsProjectsSupported
		{
			get { return true; }
		}

		protected override DatabaseComparison<SchemaComparisonObject> Comparison
		{
			get { return ((SchemaComparisonWizard)Wizard).SchemaComparison; }
		}
	}
}
