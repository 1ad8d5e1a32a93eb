namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// A synchronization: it changes the target to match the source, or the other way round.
	/// </summary>
	public interface ISynchronizationRoutine : IStorageRoutine
	{
		/// <summary>
		/// True when the target is changed to match the source; false for the other direction.
		/// </summary>
		bool SourceToTargetDirection { get; }
	}
}
