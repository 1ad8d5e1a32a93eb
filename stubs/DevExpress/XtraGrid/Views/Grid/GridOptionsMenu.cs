// Replaces DevExpress.XtraGrid.Views.Grid.GridOptionsMenu (DevExpress, which cannot be had here):
// the grid's own context menus, which the stand-in does not show.
namespace DevExpress.XtraGrid.Views.Grid
{
	public class GridOptionsMenu
	{
		public bool EnableColumnMenu { get; set; } = true;

		public bool EnableFooterMenu { get; set; } = true;

		public bool EnableGroupPanelMenu { get; set; } = true;
	
		public bool ShowAutoFilterRowItem { get; set; }
}
}
