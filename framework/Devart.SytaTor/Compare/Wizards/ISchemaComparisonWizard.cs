using Devart.Shell;

namespace Devart.SytaTor.Compare.Wizards
{
	/// <summary>
	/// The wizard that a New Schema Comparison command runs.
	/// </summary>
	public interface ISchemaComparisonWizard : IWizard
	{
	}
}
