using Devart.Shell;

namespace Devart.SytaTor.Compare.Wizards
{
	/// <summary>
	/// The wizard that a New Data Comparison command runs.
	/// </summary>
	public interface IDataComparisonWizard : IWizard
	{
	}
}
