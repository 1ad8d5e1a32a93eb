// Replaces DevExpress.XtraGrid.Views.Grid.GridOptionsPrint (DevExpress, which cannot be had here):
// what a printout of a grid view holds.
namespace DevExpress.XtraGrid.Views.Grid
{
	public class GridOptionsPrint
	{
		public bool PrintHeader { get; set; } = true;
	}
}
