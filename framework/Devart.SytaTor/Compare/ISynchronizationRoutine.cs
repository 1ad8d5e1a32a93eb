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

		/// <summary>
		/// The scripts run before and after the changes; empty or null: none.
		/// </summary>
		string BeforeScript { get; set; }

		string AfterScript { get; set; }

		/// <summary>
		/// Runs the script on the changed database.
		/// </summary>
		void Execute();

		/// <summary>
		/// Writes the script to the file.
		/// </summary>
		void WriteScript(string fileName);
	}
}
