// Replaces DevExpress.XtraGrid.GridGroupSummaryItem (DevExpress, which cannot be had here): a summary
// shown in each group row.
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid
{
	public class GridGroupSummaryItem : GridSummaryItem
	{
		public GridGroupSummaryItem(SummaryItemType summaryType, string fieldName, GridColumn showInGroupColumnFooter, string displayFormat)
			: base(summaryType, fieldName, displayFormat)
		{
			ShowInGroupColumnFooter = showInGroupColumnFooter;
		}

		public GridColumn ShowInGroupColumnFooter { get; set; }
	}
}
