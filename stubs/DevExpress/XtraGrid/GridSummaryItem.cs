// Replaces DevExpress.XtraGrid.GridSummaryItem (DevExpress, which cannot be had here): a value
// computed over rows (e.g. their count), shown with its display format.
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid
{
	public class GridSummaryItem
	{
		public GridSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
		{
			SummaryType = summaryType;
			FieldName = fieldName;
			DisplayFormat = displayFormat;
		}

		public SummaryItemType SummaryType { get; set; }

		public string FieldName { get; set; }

		public string DisplayFormat { get; set; }

		/// <summary>
		/// The text of the summary of the given number of rows (only Count is computed).
		/// </summary>
		public string GetDisplayText(int rowCount)
		{
			object value = SummaryType == SummaryItemType.Count ? (object)rowCount : null;
			return string.IsNullOrEmpty(DisplayFormat) ? System.Convert.ToString(value) : string.Format(DisplayFormat, value);
		}
	}
}
