// Replaces DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs (DevExpress, which cannot be had
// here): a right click on a grid view, with what is under it.
using System;
using System.Drawing;

using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
	public class PopupMenuShowingEventArgs : EventArgs
	{
		public PopupMenuShowingEventArgs(GridHitInfo hitInfo, Point point)
		{
			HitInfo = hitInfo;
			Point = point;
			Allow = true;
		}

		public GridHitInfo HitInfo { get; private set; }

		public Point Point { get; private set; }

		public bool Allow { get; set; }
	}
}
