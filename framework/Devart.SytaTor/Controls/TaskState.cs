namespace Devart.SytaTor.Controls
{
	/// <summary>
	/// The state of a task of a progress list.
	/// </summary>
	public enum TaskState
	{
		Pending,
		Running,
		Success,
		Error,
		Canceled
	}
}
