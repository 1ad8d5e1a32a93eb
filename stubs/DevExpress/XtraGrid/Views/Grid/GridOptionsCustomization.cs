// Replaces DevExpress.XtraGrid.Views.Grid.GridOptionsCustomization (DevExpress, which cannot be had
// here): what the user may change of the view; the stand-in lets columns be sorted only when
// AllowSort.
namespace DevExpress.XtraGrid.Views.Grid
{
	public class GridOptionsCustomization
	{
		public bool AllowFilter { get; set; } = true;

		public bool AllowGroup { get; set; } = true;

		public bool AllowSort { get; set; } = true;

		public bool AllowColumnMoving { get; set; } = true;

		public bool AllowColumnResizing { get; set; } = true;

		public bool AllowQuickHideColumns { get; set; } = true;
	}
}
