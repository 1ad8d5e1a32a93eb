using System;

namespace Devart.Shell
{
	/// <summary>
	/// How the GUI host first shows a tool window.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public sealed class ToolWindowLayoutAttribute : Attribute
	{
		public ToolWindowStyle Style { get; set; }

		/// <summary>
		/// The side of the main window the tool window docks on.
		/// </summary>
		public DockingSide DockingSide { get; set; }

		/// <summary>
		/// The docked width in pixels (0: the host's default).
		/// </summary>
		public int Width { get; set; }
	}
}
