namespace Devart.Shell
{
	/// <summary>
	/// A view that shows that it is busy: BeginWait shows the wait state (e.g. a wait cursor) until
	/// EndWait.
	/// </summary>
	public interface IWaitable
	{
		void BeginWait();

		void EndWait();
	}
}
