// Replaces DevExpress.XtraTreeList.TreeListOptionsView (DevExpress, which cannot be had here): its
// tree list follows ShowCheckBoxes (the tree view's check boxes).
using System;

namespace DevExpress.XtraTreeList
{
	public class TreeListOptionsView
	{
		private bool showCheckBoxes;

		internal event EventHandler Changed;

		public bool ShowCheckBoxes
		{
			get { return showCheckBoxes; }
			set
			{
				showCheckBoxes = value;
				Changed?.Invoke(this, EventArgs.Empty);
			}
		}

		public bool ShowColumns { get; set; } = true;

		public bool ShowHorzLines { get; set; } = true;

		public bool ShowIndicator { get; set; } = true;

		public bool ShowVertLines { get; set; } = true;
	}
}
