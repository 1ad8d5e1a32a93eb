// Replaces DevExpress.XtraGrid.Columns.OptionsColumnFilter (DevExpress, which cannot be had here):
// the filter settings of a grid column (the stand-in grid has no filter row).
namespace DevExpress.XtraGrid.Columns
{
	public class OptionsColumnFilter
	{
		public OptionsColumnFilter()
		{
			AllowFilter = true;
			AllowAutoFilter = true;
		}

		public bool AllowFilter { get; set; }

		public bool AllowAutoFilter { get; set; }
	}
}
