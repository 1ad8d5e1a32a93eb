// Replaces DevExpress.XtraGrid.Columns.ColumnFilterInfo (DevExpress, which cannot be had here): the
// filter condition of a grid column; Empty lets every row through.
using DevExpress.Data.Filtering;

namespace DevExpress.XtraGrid.Columns
{
	public class ColumnFilterInfo
	{
		public static readonly ColumnFilterInfo Empty = new ColumnFilterInfo(null);

		public ColumnFilterInfo(CriteriaOperator filterCriteria)
		{
			FilterCriteria = filterCriteria;
		}

		public CriteriaOperator FilterCriteria { get; private set; }
	}
}
