namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// The synchronization of a data comparison, as the data synchronization wizard runs it.
	/// </summary>
	public interface IDataSynchronization : ISynchronizationRoutine
	{
		/// <summary>
		/// The name of the comparison document the synchronization comes from (without its
		/// extension); the script file is named after it.
		/// </summary>
		string DocumentBaseName { get; set; }
	}
}
