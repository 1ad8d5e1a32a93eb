namespace Devart.Shell.Common.AsyncOperation
{
	/// <summary>
	/// An operation that runs in the background and can be cancelled.
	/// </summary>
	public interface IAsyncOperation
	{
		/// <summary>
		/// True once the operation was asked to stop.
		/// </summary>
		bool CancelRequested { get; }
	}
}
