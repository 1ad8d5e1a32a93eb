/*
 * Right-aligns cell text in the conflict comparison grid for SqlDecimal and SqlMoney columns, and
 * leaves every other column type to the base controller's settings.
 */
using System;
using System.Data.SqlTypes;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.UI.DataComparison;
using Devart.Shell;

namespace Devart.SytaTor.Compare.UI.DataComparison.UI
{
	internal class SqlServerConflictCompareController : ConflictCompareController
	{
		public SqlServerConflictCompareController(IIocContainer container, DataComparisonResultsControl resultsControl, BaseCompareGridControl gridControl, BaseCompareGridView gridView)
			: base(container, resultsControl, gridControl, gridView)
		{
		}

		protected override void UpdateGridColumnSettings(GridColumn gridColumn)
		{
			// Base settings run only when Set declines the column, so decimal and money columns
			// skip them entirely.
			if (!Set(gridColumn))
			{
				base.UpdateGridColumnSettings(gridColumn);
			}
		}

		/// <summary>
		/// Returns true only when it changed the column, which tells the caller the column is
		/// handled.
		/// </summary>
		internal static bool Set(GridColumn gridColumn)
		{
			Type typeFromHandle = typeof(SqlDecimal);
			Type typeFromHandle2 = typeof(SqlMoney);
			if (gridColumn.ColumnType == typeFromHandle || gridColumn.ColumnType == typeFromHandle2)
			{
				gridColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
				return true;
			}
			return false;
		}
	}
}
