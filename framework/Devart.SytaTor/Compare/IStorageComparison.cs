namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// A comparison of two sides.
	/// </summary>
	public interface IStorageComparison : IStorageRoutine
	{
		/// <summary>
		/// Whether the comparison writes its progress to the shell's status bar.
		/// </summary>
		bool UpdateStatusBar { get; set; }
	}
}
