/*
 * Right-aligns SQL Server decimal and money columns in the conflict comparison grid, leaving every
 * other column to the inherited settings.
 */
using System.Data.SqlTypes;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.UI.DataComparison;
using Devart.Shell;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using GridControl = Devart.SytaTor.Compare.BaseCompareGridControl;
using GridView = Devart.SytaTor.Compare.BaseCompareGridView;

namespace Devart.SytaTor.Compare.UI.SqlServer
{
	internal class SqlServerConflictCompareController : ConflictCompareController
	{
		public SqlServerConflictCompareController(IIocContainer container,
			DataComparisonResultsControl comparisonControl,
			GridControl resultsDataGrid, GridView resultsView) : base(container, comparisonControl, resultsDataGrid, resultsView)
		{
		}

		protected override void UpdateGridColumnSettings(GridColumn gridColumn)
		{
			// Check aligns matching columns itself, so the base settings are applied only to
			// columns it turns down.
			if (!Check(gridColumn))
				base.UpdateGridColumnSettings(gridColumn);
		}

		internal static bool Check(GridColumn gridColumn)
		{
			var sqlDecimalType = typeof(SqlDecimal);
			var sqlMoneyType = typeof(SqlMoney);
            // An exact type comparison, so only columns typed exactly SqlDecimal or SqlMoney
            // match.
            if (gridColumn.ColumnType == sqlDecimalType ||
				gridColumn.ColumnType == sqlMoneyType)
            {
				// Far puts the text at the right edge in a left-to-right layout.
				gridColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
				return true;
            }
			return false;
		}
	}
}
