// Replaces DevExpress.XtraGrid.Localization.GridStringId (DevExpress, which cannot be had here): the
// ids that tag the items of a grid's built-in menus.
namespace DevExpress.XtraGrid.Localization
{
	public enum GridStringId
	{
		MenuColumnSortAscending,
		MenuColumnSortDescending,
		MenuColumnClearSorting,
		MenuColumnBestFit,
		MenuColumnColumnCustomization
	}
}
