// Replaces DevExpress.Data.Filtering.CriteriaOperator (DevExpress, which cannot be had here): a filter
// condition that a grid view applies to its rows.
namespace DevExpress.Data.Filtering
{
	public abstract class CriteriaOperator
	{
		/// <summary>
		/// Whether a row whose member values <paramref name="getValue"/> returns passes the condition.
		/// </summary>
		public abstract bool Fit(System.Func<string, object> getValue);
	}
}
