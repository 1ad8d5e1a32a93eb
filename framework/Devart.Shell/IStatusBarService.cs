namespace Devart.Shell
{
	/// <summary>
	/// The status bar of the main window.
	/// </summary>
	public interface IStatusBarService
	{
		void SetText(string text);

		void Clear();
	}
}
