namespace Devart.Shell
{
	/// <summary>
	/// The side of the main window a tool window docks on.
	/// </summary>
	public enum DockingSide
	{
		Left,

		Right,

		Top,

		Bottom
	}
}
