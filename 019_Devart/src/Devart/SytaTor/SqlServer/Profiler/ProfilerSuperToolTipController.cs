/*
 * Supplies profiler tooltips: the controller creates a view info that moves a tooltip off the
 * cursor, and the super tooltip caps its default width at 400 and gives every item the same width.
 */
using Devart.Windows.Forms.Utils;
using DevExpress.Utils.ToolTip.ViewInfo;
using System.Drawing;

namespace Devart.SytaTor.SqlServer.Profiler
{
	internal class ProfilerToolTipController : DToolTipController
	{
		protected override ToolTipViewInfoBase CreateViewInfo()
		{
			return new ProfilerToolTipViewInfo(base.CurrentSuperTip);
		}
	}

	internal class ProfilerToolTipViewInfo : DevExpress.Utils.ViewInfo.ToolTipViewInfoSuperTip
	{
		public ProfilerToolTipViewInfo(DevExpress.Utils.SuperToolTip superTip) : base(superTip)
		{
		}

		protected override void CalculateInternal(Size size, Point cursorPosition, Rectangle screenBounds)
		{
			base.CalculateInternal(size, cursorPosition, screenBounds);
			Rectangle rect = new Rectangle(base.Bounds.Location, base.Bounds.Size);
			if (rect.Contains(cursorPosition))
			{
				// Cursor X 500 and width 300 give x = 199, to the left of the cursor; cursor X 100
				// gives x = 101, to the right.
				int x = cursorPosition.X > base.Bounds.Width ? cursorPosition.X - base.Bounds.Width - 1 : cursorPosition.X + 1;
				base.Bounds = new Rectangle(new Point(x, base.Bounds.Y), base.Bounds.Size);
			}
		}
	}

	internal class ProfilerSuperToolTip : DevExpress.Utils.SuperToolTip
	{
		protected override int DefaultMaxWidth => 400;

		protected override void AdjustSize(Size size)
		{
			// An empty size means the view info computes one; item bounds are recalculated before
			// widths are read.
			base.SetBounds(new Rectangle(base.Bounds.Location, size != Size.Empty ? size : base.ViewInfo.CalcSize()));
			((DevExpress.Utils.ViewInfo.BaseToolTipItemViewInfo)base.ViewInfo).CalcViewInfo();
			int maxWidth = 0;
			foreach (ProfilerToolTipItemBase item in (System.Collections.IEnumerable)base.Items)
			{
				if (item.Bounds.Width > maxWidth)
					maxWidth = item.Bounds.Width;
			}

			// Every item is widened to the widest item's width.
			foreach (ProfilerToolTipItemBase item in (System.Collections.IEnumerable)base.Items)
				item.Bounds = new Rectangle(item.Bounds.X, item.Bounds.Y, maxWidth, item.Bounds.Height);
		}

		public override object Clone()
		{
			// Cloning creates a ProfilerSuperToolTip, so the copy keeps these overrides.
			ProfilerSuperToolTip copy = new ProfilerSuperToolTip();
			copy.Assign(this);
			return copy;
		}
	}
}
