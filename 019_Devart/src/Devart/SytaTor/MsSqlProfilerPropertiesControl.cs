/*
 * Shows the properties of a SQL Server profiler element. The base property grid is moved onto a
 * tab, and a second tab holds wait statistics. ShowInfo lets the base fill the grid, then turns
 * off sorting on the first column and gives the second column a memo editor so long values wrap.
 * The wait-stats tab is visible only when the element's data is a statistics table that has
 * wait-stat columns. GetPropertyTable accepts either a StatementPropertyData or a plain DataTable
 * as element data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using DevExpress.Data;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Devart.SytaTor.QueryProfiler;
using Devart.SytaTor.SqlServer;
using Devart.Windows.Forms;

namespace Devart.SytaTor
{
    internal class MsSqlProfilerPropertiesControl : ProfilerPropertiesControl
    {
        private readonly RepositoryItemMemoEdit memoEdit;

        public MsSqlProfilerPropertiesControl(SqlProfilerControl profilerControl, IDictionary<string, string> propertyDescriptions) : base(profilerControl, propertyDescriptions)
        {
            // The memo editor has AutoHeight on and is kept in components. Together with
            // RowAutoHeight below, rows grow to fit multi-line values.
            RepositoryItemMemoEdit memoEdit = new RepositoryItemMemoEdit();
            memoEdit.AutoHeight = true;
            this.memoEdit = memoEdit;
            components.Add(this.memoEdit);

            dgPropertiesView.OptionsView.RowAutoHeight = true;
            // Clearing the controls the base added must happen before InitializeComponent, which
            // puts dgProperties back inside the results tab and docks the tab control over the
            // whole control.
            Controls.Clear();
            InitializeComponent();
            pageWaitStats.Text = MsSqlProfilerSR.WaitStatistics;
        }

        /// <summary>
        /// Returns the Tag of the focused grid column as a ProfilerElement. It is null when no
        /// column has focus or when the tag holds some other type.
        /// </summary>
        public ProfilerElement FocusedElement
        {
            get
            {
                GridColumn gridColumn = dgPropertiesView.FocusedColumn;
                if (gridColumn == null)
                {
                    return null;
                }

                return gridColumn.Tag as ProfilerElement;
            }
        }

        public override void ShowInfo(ProfilerHistoryElement profilerResult, IQueryProfilerElement element, string headerText)
        {
            base.ShowInfo(profilerResult, element, headerText);

            // Sorting on the first column is cleared so rows keep the order of the table, and the
            // second column gets the wrapping memo editor.
            if (dgPropertiesView.Columns.Count > 0)
            {
                dgPropertiesView.Columns[0].SortOrder = ColumnSortOrder.None;
                dgPropertiesView.Columns[1].ColumnEdit = memoEdit;
            }

            pageProfilingResults.Text = headerText;
            // Any other data type, a missing WaitStats table, or one with no columns hides the
            // wait tab. Otherwise the table is passed to the wait-stats view.
            s84U.StatisticsDataTable statementData = element.Data as s84U.StatisticsDataTable;
            if (statementData == null || statementData.WaitStats == null || statementData.WaitStats.Columns.Count == 0)
            {
                pageWaitStats.PageVisible = false;
            }
            else
            {
                pageWaitStats.PageVisible = true;
                waitStatsView.SetWaitStatisticDataTable(statementData.WaitStats);
            }
        }

        /// <summary>
        /// Null element or null data throws. StatementPropertyData is unwrapped to its
        /// PropertyTable, a DataTable is returned as it is, and any other type throws
        /// InvalidOperationException.
        /// </summary>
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

            StatementPropertyData propertyData = element.Data as StatementPropertyData;
            if (propertyData == null)
            {
                DataTable table = element.Data as DataTable;
                if (table == null)
                {
                    throw new InvalidOperationException("Unexpected type of data in the profiler element.");
                }

                return table;
            }

            return propertyData.PropertyTable;
        }

        private DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraTab.XtraTabPage pageProfilingResults;
        private DevExpress.XtraTab.XtraTabPage pageWaitStats;
        private Devart.SytaTor.SqlServer.Profiler.UI.WaitStatsProfilerView waitStatsView;

        private void InitializeComponent()
        {
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.pageProfilingResults = new DevExpress.XtraTab.XtraTabPage();
            this.pageWaitStats = new DevExpress.XtraTab.XtraTabPage();
            this.waitStatsView = new Devart.SytaTor.SqlServer.Profiler.UI.WaitStatsProfilerView();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.pageProfilingResults.SuspendLayout();
            this.pageWaitStats.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.AppearancePage.PageClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tabControl.AppearancePage.PageClient.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.tabControl.AppearancePage.PageClient.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.tabControl.AppearancePage.PageClient.Options.UseBackColor = true;
            this.tabControl.AppearancePage.PageClient.Options.UseBorderColor = true;
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Margin = new System.Windows.Forms.Padding(0);
            this.tabControl.MultiLine = DevExpress.Utils.DefaultBoolean.True;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.pageProfilingResults;
            this.tabControl.TabIndex = 1;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pageProfilingResults,
            this.pageWaitStats});
            // 
            // pageProfilingResults
            // 
            this.pageProfilingResults.Controls.Add(this.dgProperties);
            this.pageProfilingResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageProfilingResults.Margin = new System.Windows.Forms.Padding(0);
            this.pageProfilingResults.Name = "pageProfilingResults";
            // 
            // pageWaitStats
            // 
            this.pageWaitStats.Controls.Add(this.waitStatsView);
            this.pageWaitStats.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageWaitStats.Margin = new System.Windows.Forms.Padding(0);
            this.pageWaitStats.Name = "pageWaitStats";
            this.pageWaitStats.Text = "Wait Stats";
            // 
            // waitStatsView
            // 
            this.waitStatsView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.waitStatsView.Margin = new System.Windows.Forms.Padding(4);
            this.waitStatsView.Name = "waitStatsView";
            // 
            // PropertiesView
            // 
            this.ClientSize = new System.Drawing.Size(536, 565);
            this.Controls.Add(this.tabControl);
            this.Name = "PropertiesView";
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.pageProfilingResults.ResumeLayout(false);
            this.pageWaitStats.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
