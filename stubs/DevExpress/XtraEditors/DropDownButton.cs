// Replaces DevExpress.XtraEditors.DropDownButton (DevExpress, which cannot be had here): a button
// with an arrow part on its right; a click on the arrow (or anywhere, with the arrow style Show)
// opens DropDownControl, a click elsewhere is a plain click.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;

namespace DevExpress.XtraEditors
{
	public class DropDownButton : SimpleButton
	{
		private const int ArrowWidth = 16;

		public PopupMenu DropDownControl { get; set; }

		public DropDownArrowStyle DropDownArrowStyle { get; set; }

		/// <summary>
		/// Opens the drop-down menu under the button.
		/// </summary>
		public void ShowDropDown()
		{
			if (DropDownControl != null)
				DropDownControl.ShowPopup(PointToScreen(new Point(0, Height)));
		}

		protected override void OnMouseUp(MouseEventArgs mevent)
		{
			if (mevent.Button == MouseButtons.Left && DropDownControl != null && DropDownArrowStyle != DropDownArrowStyle.Hide
				&& (DropDownArrowStyle == DropDownArrowStyle.Show || mevent.X >= Width - ArrowWidth))
			{
				ShowDropDown();
				return;
			}
			base.OnMouseUp(mevent);
		}

		protected override void OnPaint(PaintEventArgs pevent)
		{
			base.OnPaint(pevent);
			if (DropDownControl == null || DropDownArrowStyle == DropDownArrowStyle.Hide)
				return;
			int x = Width - ArrowWidth / 2 - 4;
			int y = Height / 2 - 1;
			pevent.Graphics.FillPolygon(SystemBrushes.ControlText, new[] { new Point(x, y), new Point(x + 7, y), new Point(x + 3, y + 4) });
		}
	}
}
