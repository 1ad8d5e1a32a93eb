using System.Drawing;
using System.Windows.Forms;

namespace Devart.Shell.Controls
{
	/// <summary>
	/// A horizontal line across the control (a separator above a dialog's buttons).
	/// </summary>
	internal class LineControl : Control
	{
		private bool lineVisible = true;

		public LineControl()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
		}

		public bool LineVisible
		{
			get { return lineVisible; }
			set
			{
				lineVisible = value;
				Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (lineVisible)
			{
				e.Graphics.DrawLine(SystemPens.ControlDark, 0, Height / 2, Width, Height / 2);
			}
		}
	}
}
