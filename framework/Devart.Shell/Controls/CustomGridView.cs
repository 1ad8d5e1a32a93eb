using DevExpress.XtraGrid.Views.Grid;

namespace Devart.Shell.Controls
{
	/// <summary>
	/// The product's grid view.
	/// </summary>
	public class CustomGridView : GridView
	{
		public CustomGridView()
		{
			Scroller.Scroll += OnScrollerScroll;
		}

		public CustomGridView(DevExpress.XtraGrid.GridControl grid)
			: base(grid)
		{
			Scroller.Scroll += OnScrollerScroll;
		}

		/// <summary>
		/// The reported rows scroll the grid to its last row.
		/// </summary>
		private void OnScrollerScroll(object sender, System.EventArgs e)
		{
			int last = System.Math.Min(Scroller.RowCount, RowCount) - 1;
			if (GridControl != null && last >= 0 && GridControl.Rows[last].Visible)
			{
				GridControl.FirstDisplayedScrollingRowIndex = last;
			}
		}

		/// <summary>
		/// Whether the column widths are fitted to their contents after the layout of the grid
		/// changes.
		/// </summary>
		protected virtual bool CanBestFitAfterLayoutChanged()
		{
			return false;
		}

		protected override void OnRefresh()
		{
			base.OnRefresh();
			if (CanBestFitAfterLayoutChanged() && !OptionsView.ColumnAutoWidth)
			{
				BestFitColumns();
			}
		}
	
		public GridViewHelper Helper { get; } = new GridViewHelper();

		public GridViewLayoutOptions OptionsLayout { get; } = new GridViewLayoutOptions();

		/// <summary>
		/// Scrolls another control along with the rows of the view.
		/// </summary>
		public GridViewScroller Scroller { get; } = new GridViewScroller();

		/// <summary>
		/// The value of the data source member in the row; null for a row that is no data row.
		/// </summary>
		public object GetRowValue(int rowHandle, string fieldName)
		{
			return IsDataRow(rowHandle) ? GetRowCellValue(rowHandle, fieldName) : null;
		}
}
}
