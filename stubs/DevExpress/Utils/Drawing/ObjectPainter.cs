// Replaces DevExpress.Utils.Drawing.ObjectPainter (DevExpress, which cannot be had here): paints a
// part's default look: its background in the appearance's back color and a line along its top.
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
	public class ObjectPainter
	{
		public void DrawObject(ObjectInfoArgs e)
		{
			if (e == null || e.Cache == null)
				return;
			Color back = e.Appearance != null && !e.Appearance.BackColor.IsEmpty ? e.Appearance.BackColor : SystemColors.Control;
			using (Brush brush = new SolidBrush(back))
				e.Cache.Graphics.FillRectangle(brush, e.Bounds);
			e.Cache.Graphics.DrawLine(SystemPens.ControlDark, e.Bounds.Left, e.Bounds.Top, e.Bounds.Right, e.Bounds.Top);
		}
	}
}
