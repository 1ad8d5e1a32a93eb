/*
 * Right-aligns cell text in comparison grid columns whose type is SqlDecimal or SqlMoney, and
 * hands every other column to the base controller's settings.
 */
using System;
using System.Data.SqlTypes;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.UI.DataComparison;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
namespace App.SqlCompare
{
	internal class ConflictCompareControllerImpl : ConflictCompareController
	{
		public ConflictCompareControllerImpl(DataComparisonResultsControl resultsControl, BaseCompareGridControl gridControl, BaseCompareGridView gridView) : base(resultsControl, gridControl, gridView)
		{
		}

		protected override void UpdateGridColumnSettings(GridColumn column)
		{
			// The base settings are skipped entirely for a column this call aligns, so nothing the
			// base would set reaches decimal or money columns.
			if (!TryAlignNumericColumn(column))
			{
				base.UpdateGridColumnSettings(column);
			}
		}

		internal static bool TryAlignNumericColumn(GridColumn column)
		{
			Type decimalType = typeof(SqlDecimal);
			Type moneyType = typeof(SqlMoney);
			// Only an exact type match counts, so a column of another numeric type returns false.
			if (column.ColumnType == decimalType || column.ColumnType == moneyType)
			{
				column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
				return true;
			}
			return false;
		}
	}
}
