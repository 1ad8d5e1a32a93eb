// Replaces DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo (DevExpress, which cannot be had
// here): what is under a point of a grid view: the row (a row handle) and the column.
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	public class GridHitInfo
	{
		internal GridHitInfo(int rowHandle, GridColumn column)
		{
			RowHandle = rowHandle;
			Column = column;
		}

		public int RowHandle { get; private set; }

		/// <summary>
		/// The point that was tested.
		/// </summary>
		public System.Drawing.Point HitPoint { get; internal set; }

		public GridColumn Column { get; private set; }

		public bool InRow
		{
			get { return RowHandle != GridControl.InvalidRowHandle; }
		}

		/// <summary>
		/// RowCell over a cell; EmptyRow over the part of the grid below the rows.
		/// </summary>
		public GridHitTest HitTest
		{
			get { return InRowCell ? GridHitTest.RowCell : InRow ? GridHitTest.None : GridHitTest.EmptyRow; }
		}
	
		public bool IsValid
		{
			get { return true; }
		}

		public bool InRowCell
		{
			get { return InRow && Column != null; }
		}

		/// <summary>
		/// The stand-in shows no group rows, so every row is a data row.
		/// </summary>
		public bool InDataRow
		{
			get { return InRow; }
		}

		public GridView View
		{
			get { return Column != null ? Column.View : null; }
		}
}
}
