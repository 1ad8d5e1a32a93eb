// Replaces DevExpress.XtraTreeList.Columns.TreeListOptionsColumn (DevExpress, which cannot be had here):
// what a tree list column lets the user do (the stand-in tree list shows one text per node).
namespace DevExpress.XtraTreeList.Columns
{
	public class TreeListOptionsColumn
	{
		public TreeListOptionsColumn()
		{
			AllowEdit = true;
			AllowMove = true;
			AllowSize = true;
			AllowSort = true;
			AllowMoveToCustomizationForm = true;
		}

		public bool AllowEdit { get; set; }

		public bool ReadOnly { get; set; }

		public bool AllowMove { get; set; }

		public bool AllowSize { get; set; }

		public bool AllowSort { get; set; }

		public bool AllowMoveToCustomizationForm { get; set; }
	}
}
