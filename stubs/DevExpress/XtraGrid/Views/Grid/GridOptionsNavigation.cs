// Replaces DevExpress.XtraGrid.Views.Grid.GridOptionsNavigation (DevExpress, which cannot be had
// here): UseTabKey moves the focus between cells with Tab (else Tab leaves the grid).
namespace DevExpress.XtraGrid.Views.Grid
{
	public class GridOptionsNavigation
	{
		public bool AutoFocusNewRow { get; set; }

		public bool UseTabKey { get; set; } = true;

		public bool EnterMoveNextColumn { get; set; }
	}
}
