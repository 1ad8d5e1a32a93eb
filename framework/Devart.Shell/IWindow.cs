namespace Devart.Shell
{
	/// <summary>
	/// A window of the host (a document's window, a tool window) that can be brought to the front.
	/// </summary>
	public interface IWindow
	{
		void Show();
	}
}
