using System.Drawing;
using System.Windows.Forms;

namespace Devart.Shell.Controls
{
	/// <summary>
	/// A panel around one control; where its padding leaves room, its border colour shows as a
	/// line.
	/// </summary>
	public class BorderControl : Panel
	{
		public BorderControl()
		{
			IVisualStyleService visualStyle = ServiceManager.VisualStyle;
			BackColor = visualStyle != null ? visualStyle.GetColor(SkinColors.BorderShadow) : SystemColors.ControlDark;
		}
	}
}
