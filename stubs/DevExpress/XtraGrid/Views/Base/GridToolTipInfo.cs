// Replaces DevExpress.XtraGrid.Views.Base.GridToolTipInfo (DevExpress, which cannot be had here):
// what a grid's tool tip is for (a cell: CellToolTipInfo).
namespace DevExpress.XtraGrid.Views.Base
{
	public class GridToolTipInfo
	{
		public GridToolTipInfo(object obj)
		{
			Object = obj;
		}

		public object Object { get; private set; }
	}
}
