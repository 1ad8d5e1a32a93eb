namespace Devart.Shell.Controls
{
	/// <summary>
	/// The content of a tool window or document window: a scalable control that follows the
	/// visual style.
	/// </summary>
	public class ToolWindowControl : ScalableControl
	{
	}
}
