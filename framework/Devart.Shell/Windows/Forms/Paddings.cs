using System.Windows.Forms;
using Devart.Shell.Common.Utils;

namespace Devart.Windows.Forms
{
	/// <summary>
	/// The paddings and margins of the product's forms: a panel's padding, a control's margin, and
	/// helpers that change one side of a control's margin.
	/// </summary>
	public static class Paddings
	{
		/// <summary>
		/// The padding of a panel that holds controls.
		/// </summary>
		public static Padding DefaultPadding
		{
			get { return new Padding(WinUtils.Scale(8)); }
		}

		/// <summary>
		/// The margin of a control in a panel.
		/// </summary>
		public static Padding DefaultMargin
		{
			get { return new Padding(WinUtils.Scale(3)); }
		}

		/// <summary>
		/// Removes the control's margin on the given sides, so it sticks to its neighbour there.
		/// </summary>
		public static Control Stick(this Control control, AnchorStyles sides)
		{
			control.Margin = SetSides(control.Margin, sides, 0);
			return control;
		}

		/// <summary>
		/// Sets the control's margin on the given sides to level indents (an indent is 8 pixels at
		/// 96 DPI).
		/// </summary>
		public static Control Indent(this Control control, AnchorStyles sides = AnchorStyles.Left, int level = 1)
		{
			control.Margin = SetSides(control.Margin, sides, WinUtils.Scale(8) * level);
			return control;
		}

		private static Padding SetSides(Padding padding, AnchorStyles sides, int value)
		{
			if ((sides & AnchorStyles.Left) != 0)
			{
				padding.Left = value;
			}
			if ((sides & AnchorStyles.Top) != 0)
			{
				padding.Top = value;
			}
			if ((sides & AnchorStyles.Right) != 0)
			{
				padding.Right = value;
			}
			if ((sides & AnchorStyles.Bottom) != 0)
			{
				padding.Bottom = value;
			}
			return padding;
		}
	}
}
