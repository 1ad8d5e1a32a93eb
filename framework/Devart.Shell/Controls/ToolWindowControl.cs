namespace Devart.Shell.Controls
{
	/// <summary>
	/// The content of a tool window or document window: a scalable control that follows the
	/// visual style.
	/// </summary>
	public class ToolWindowControl : ScalableControl, IShortcutContextProvider
	{
		/// <summary>
		/// The shortcut context that applies while the control has focus; null for the host's
		/// default shortcuts.
		/// </summary>
		public virtual string ShortcutContext
		{
			get { return null; }
		}

		/// <summary>
		/// The help topic of the window.
		/// </summary>
		public string HelpKeyword { get; set; }
	}
}
