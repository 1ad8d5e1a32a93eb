// Replaces DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewRects (DevExpress, which cannot be had
// here): the widths of a grid view's columns and of the panel they stand in.
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	public class GridViewRects
	{
		internal GridViewRects(int columnTotalWidth, int columnPanelWidth)
		{
			ColumnTotalWidth = columnTotalWidth;
			ColumnPanelWidth = columnPanelWidth;
		}

		public int ColumnTotalWidth { get; private set; }

		public int ColumnPanelWidth { get; private set; }
	}
}
