namespace IndexManagement
{
	/// <summary>
	/// Receives progress notifications of tasks.
	/// </summary>
	internal interface ITaskProgressListener
	{
		/// <summary>
		/// Receives both the start report and the final report for each index.
		/// </summary>
		void OnTaskProgress(IndexTaskProgress progress);
	}
}
