using System.Drawing;

namespace Devart.Shell
{
	/// <summary>
	/// The fonts the host's controls share.
	/// </summary>
	public static class VisualStyleConstants
	{
		/// <summary>
		/// The font of the user interface's texts (the system's message font).
		/// </summary>
		public static Font FontUI
		{
			get { return SystemFonts.MessageBoxFont ?? SystemFonts.DefaultFont; }
		}
	}
}
