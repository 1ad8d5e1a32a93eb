// Replaces DevExpress.XtraVerticalGrid.Rows.BaseRow (DevExpress, which cannot be had here): a row of a
// vertical grid, with the rows nested under it.
namespace DevExpress.XtraVerticalGrid.Rows
{
	public abstract class BaseRow
	{
		private readonly RowProperties properties = new RowProperties();
		private readonly VGridRows childRows = new VGridRows();

		public RowProperties Properties
		{
			get { return properties; }
		}

		public VGridRows ChildRows
		{
			get { return childRows; }
		}
	}
}
