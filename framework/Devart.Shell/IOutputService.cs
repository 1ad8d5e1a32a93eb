namespace Devart.Shell
{
	/// <summary>
	/// The output window: named panes ("General", ...) that modules write lines to.
	/// </summary>
	public interface IOutputService
	{
		/// <summary>
		/// Appends the text as a line to the named pane; activate brings the pane to the front.
		/// </summary>
		void OutputString(string pane, string text, bool activate);
	}
}
