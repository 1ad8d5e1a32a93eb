// Replaces DevExpress.Utils.ToolTip.ViewInfo.ToolTipViewInfoBase (DevExpress, which cannot be had
// here): where a tool tip window goes on the screen.
using System.Drawing;

namespace DevExpress.Utils.ToolTip.ViewInfo
{
	public class ToolTipViewInfoBase
	{
		/// <summary>
		/// The tool tip window's rectangle on the screen.
		/// </summary>
		public Rectangle Bounds { get; set; }

		/// <summary>
		/// Places a window of the size beside the cursor, inside the screen's bounds.
		/// </summary>
		public void Calculate(Size size, Point cursorPosition, Rectangle screenBounds)
		{
			CalculateInternal(size, cursorPosition, screenBounds);
		}

		protected virtual void CalculateInternal(Size size, Point cursorPosition, Rectangle screenBounds)
		{
			int x = cursorPosition.X + 16;
			int y = cursorPosition.Y + 16;
			if (x + size.Width > screenBounds.Right)
				x = System.Math.Max(screenBounds.Left, screenBounds.Right - size.Width);
			if (y + size.Height > screenBounds.Bottom)
				y = System.Math.Max(screenBounds.Top, cursorPosition.Y - size.Height - 4);
			Bounds = new Rectangle(x, y, size.Width, size.Height);
		}
	}
}
