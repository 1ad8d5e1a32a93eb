namespace Devart.Shell
{
	/// <summary>
	/// Where the GUI host first shows a tool window.
	/// </summary>
	public enum ToolWindowStyle
	{
		/// <summary>
		/// A tab beside the documents.
		/// </summary>
		AnchoredTab,

		/// <summary>
		/// A window of its own above the main window.
		/// </summary>
		FloatingWindow,

		/// <summary>
		/// A panel docked at the bottom of the main window.
		/// </summary>
		BottomDocked,

		/// <summary>
		/// A window among the documents that can be floated.
		/// </summary>
		DocumentWindowFloat
	}
}
