// Replaces DevExpress.XtraTreeList.PopupMenuShowingEventArgs (DevExpress, which cannot be had here):
// a right click on a tree list; Allow false keeps the built-in menu away.
using System;
using System.Drawing;

using DevExpress.XtraTreeList.Menu;

namespace DevExpress.XtraTreeList
{
	public class PopupMenuShowingEventArgs : EventArgs
	{
		public PopupMenuShowingEventArgs(TreeListMenuType menuType, TreeListHitInfo hitInfo, Point point)
		{
			MenuType = menuType;
			HitInfo = hitInfo;
			Point = point;
			Allow = true;
		}

		public TreeListMenuType MenuType { get; private set; }

		public TreeListHitInfo HitInfo { get; private set; }

		public Point Point { get; private set; }

		public bool Allow { get; set; }
	}
}
