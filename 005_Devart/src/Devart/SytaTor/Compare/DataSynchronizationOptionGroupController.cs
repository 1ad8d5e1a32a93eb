namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// Base of the controllers of the data synchronization options.
	/// </summary>
	public class DataSynchronizationOptionGroupController : DatabaseSynchronizationOptionGroupController
	{
	}
}
