// Replaces DevExpress.XtraVerticalGrid.Rows.RowProperties (DevExpress, which cannot be had here): the
// caption of a row and the data member whose values it shows.
namespace DevExpress.XtraVerticalGrid.Rows
{
	public class RowProperties
	{
		public string Caption { get; set; }

		public string FieldName { get; set; }

		public bool ReadOnly { get; set; }
	}
}
