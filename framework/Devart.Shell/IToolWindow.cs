namespace Devart.Shell
{
	/// <summary>
	/// A tool window of the host.
	/// </summary>
	public interface IToolWindow : IWindow
	{
		void Show();

		/// <summary>
		/// Shows the window without moving the focus to it.
		/// </summary>
		void ShowNoActivate();

		void Close();
	}
}
