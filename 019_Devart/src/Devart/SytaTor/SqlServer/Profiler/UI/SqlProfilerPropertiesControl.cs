/*
 * Shows a property grid for the selected profiler element. Wait-statistics data is turned into its
 * table, and a plain DataTable is shown as it is. The second column uses a memo editor with auto
 * height, so long text grows the row instead of being cut.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Devart.SytaTor.QueryProfiler;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace Devart.SytaTor.SqlServer.Profiler.UI
{
	internal class SqlProfilerPropertiesControl : ProfilerPropertiesControl
	{
		private readonly RepositoryItemMemoEdit m_memoEdit;

		public ProfilerElement FocusedElement
        {
            get
            {
                var dgPropertiesView = this.dgPropertiesView as ColumnView;
                ProfilerElement result;
                // Null when the view is not a ColumnView, no column is focused, or the focused
                // column's Tag is not a ProfilerElement.
                if (dgPropertiesView == null || dgPropertiesView.FocusedColumn == null)
                {
                    result = null;
                }
                else
                {
                    result = (dgPropertiesView.FocusedColumn.Tag as ProfilerElement);
                }
                return result;
            }
        }

		public SqlProfilerPropertiesControl(SqlProfilerControl profilerControl, IDictionary<string, string> columnMessagesSource)
			: base(profilerControl, columnMessagesSource)
		{
			RepositoryItemMemoEdit repositoryItemMemoEdit = new RepositoryItemMemoEdit();
			repositoryItemMemoEdit.AutoHeight = true;
			m_memoEdit = repositoryItemMemoEdit;
			components.Add(m_memoEdit);
			// Row auto height is needed together with the editor's AutoHeight for rows to grow to
			// multi-line values.
			dgPropertiesView.OptionsView.RowAutoHeight = true;
		}

		public override void ShowInfo(ProfilerHistoryElement session, IQueryProfilerElement element, string elementName)
		{
			base.ShowInfo(session, element, elementName);
			// Runs after the base has built the columns. Sorting on the first column is cleared so
			// rows keep the table's order, and the memo editor is set on the second column.
			if (dgPropertiesView.Columns.Count > 0)
			{
				dgPropertiesView.Columns[0].SortOrder = DevExpress.Data.ColumnSortOrder.None;
				dgPropertiesView.Columns[1].ColumnEdit = m_memoEdit;
			}
		}

		protected override DataTable GetPropertyTable(IQueryProfilerElement element)
		{
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			if (element.Data == null)
			{
				throw new InvalidOperationException("The Data of the element is null.");
			}
			// Any other data type is rejected with an exception, as are a null element and null
			// data.
			if (!(element.Data is WaitStatsProfilerData value))
			{
				if (element.Data is DataTable result)
				{
					return result;
				}
				throw new InvalidOperationException("Unexpected type of data in the profiler element.");
			}
			return value.GetWaitStatistics();
		}
	}
}
