// Replaces DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo (DevExpress, which cannot be had
// here): one cell of a grid view, as its editor is asked to draw it.
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	public class GridCellInfo
	{
		public GridCellInfo(GridColumn column, int rowHandle)
		{
			Column = column;
			RowHandle = rowHandle;
		}

		public GridColumn Column { get; private set; }

		public int RowHandle { get; private set; }

		private readonly GridCellViewInfo viewInfo = new GridCellViewInfo();

		/// <summary>
		/// How the cell's editor shows it (an error icon with its text).
		/// </summary>
		public GridCellViewInfo ViewInfo
		{
			get { return viewInfo; }
		}
	}
}
