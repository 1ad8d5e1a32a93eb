namespace IndexManagement
{
	/// <summary>
	/// Represents the state of a task step.
	/// </summary>
	internal enum TaskState
	{
		/// <summary>
		/// Each index is reported as Started, then as either Completed or Failed.
		/// </summary>
		Started,
		Completed,
		Failed
	}
}
