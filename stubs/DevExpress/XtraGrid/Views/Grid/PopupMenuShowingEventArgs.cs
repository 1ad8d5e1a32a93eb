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
			MenuType = hitInfo != null && hitInfo.InRow ? GridMenuType.Row : GridMenuType.User;
		}

		/// <summary>
		/// The part of the view under the point.
		/// </summary>
		public GridMenuType MenuType { get; set; }

		/// <summary>
		/// The view's own menu for the part (a column's menu); null for rows.
		/// </summary>
		public DevExpress.Utils.Menu.DXPopupMenu Menu { get; set; }

		public GridHitInfo HitInfo { get; private set; }

		public Point Point { get; private set; }

		public bool Allow { get; set; }
	}
}
