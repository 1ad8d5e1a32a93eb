using System.Windows.Forms;

namespace Devart.Windows.Forms
{
	/// <summary>
	/// Layout helpers for controls placed in table layouts.
	/// </summary>
	public static class ControlExtensions
	{
		/// <summary>
		/// Makes the control fill the width of its cell and keep to its top; returns the control.
		/// </summary>
		public static T StickTop<T>(this T control) where T : Control
		{
			control.Dock = DockStyle.None;
			control.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			return control;
		}
	}
}
