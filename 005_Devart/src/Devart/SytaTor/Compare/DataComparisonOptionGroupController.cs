namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// Base of the controllers of the data comparison options.
	/// </summary>
	public class DataComparisonOptionGroupController : DatabaseSynchronizationOptionGroupController
	{
	}
}
