// Replaces DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo (DevExpress, which cannot be had
// here): the layout of a grid view as it is shown now.
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	public class GridViewInfo
	{
		internal GridViewInfo(GridView view)
		{
			int total = 0;
			int panel = 0;
			GridControl grid = view.GridControl;
			if (grid != null)
			{
				foreach (System.Windows.Forms.DataGridViewColumn column in grid.Columns)
				{
					if (column.Visible)
						total += column.Width;
				}
				panel = grid.ClientSize.Width - (grid.RowHeadersVisible ? grid.RowHeadersWidth : 0);
			}
			View = view;
			ViewRects = new GridViewRects(total, panel);
		}

		public GridView View { get; private set; }

		public GridViewRects ViewRects { get; private set; }
	}
}
