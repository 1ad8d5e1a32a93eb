using Devart.Shell;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// The options of a data comparison and of the data synchronization script it gives.
	/// </summary>
	public interface IDataComparisonOptions : IOptionGroup
	{
	}
}
