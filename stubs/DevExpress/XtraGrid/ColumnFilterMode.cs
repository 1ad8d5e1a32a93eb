// Replaces DevExpress.XtraGrid.ColumnFilterMode (DevExpress, which cannot be had here).
namespace DevExpress.XtraGrid
{
	public enum ColumnFilterMode
	{
		/// <summary>
		/// The column's filter lists the cell values.
		/// </summary>
		Value,

		/// <summary>
		/// The column's filter lists the texts the cells show.
		/// </summary>
		DisplayText
	}
}
