/*
 * Shows a metric view's data in a read-only grid. OnDataUpdated rebinds the grid and reapplies
 * column formatting, hiding and grouping whenever the data object changes; otherwise it refreshes
 * the grid only when the data cannot report its own changes. OnViewChanged applies the view's
 * display options. When the view has a selector, it also links grid focus to that selector, so
 * focusing a data row sets the selector's index. Pressing F5 runs the view's update action when
 * one is registered.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Devart.SytaTor.Monitor.Client;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace Devart.SytaTor.Monitor.UI.WinForms
{
    public class GridMetricViewControl : MetricViewControl
    {
        private System.ComponentModel.IContainer components;

        public GridMetricViewControl(string name)
        {
            this.gcMain = new DevExpress.XtraGrid.GridControl();
            this.gvMain = new DevExpress.XtraGrid.Views.Grid.GridView();

            this.gcMain.BeginInit();
            this.gvMain.BeginInit();
            this.SuspendLayout();

            // gcMain
            this.gcMain.Dock = DockStyle.Fill;
            this.gcMain.Location = new System.Drawing.Point(2, 2);
            this.gcMain.MainView = this.gvMain;
            this.gcMain.Margin = new Padding(0);
            this.gcMain.Name = "gcMain_" + name;
            this.gcMain.Size = new System.Drawing.Size(905, 574);
            this.gcMain.TabIndex = 6;
            this.gcMain.ViewCollection.AddRange(new BaseView[] {
                this.gvMain});
            // F5 is handled at the grid level by GridControl_KeyDown.
            this.gcMain.KeyDown += this.GridControl_KeyDown;

            // gvMain
            this.gvMain.GridControl = this.gcMain;
            this.gvMain.Name = "gvMain_" + name;
            // The grid is read-only: rows cannot be added, deleted or edited.
            this.gvMain.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gvMain.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gvMain.OptionsBehavior.Editable = false;
            this.gvMain.OptionsBehavior.ReadOnly = true;
            this.gvMain.OptionsView.EnableAppearanceEvenRow = true;
            this.gvMain.OptionsView.ShowGroupPanel = false;

            // GridMetricViewControl
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gcMain);
            this.Margin = new Padding(0);
            this.Name = "gridMetricViewControl_" + name;
            this.Size = new System.Drawing.Size(758, 373);

            // ResumeLayout
            this.gcMain.EndInit();
            this.gvMain.EndInit();
            this.ResumeLayout(false);
        }

        protected override void OnDataUpdated(IMetricView view, IMetricDataUpdatedEventArgs args)
        {
            // A new data object is bound and its columns are set up. The same object is refreshed
            // by hand only when it is not both an IBindingList and an INotifyPropertyChanged,
            // because such data already reports its own changes. A plain List<T> implements
            // neither, so it is refreshed on every update.
            if (this.gcMain.DataSource != view.Data)
            {
                this.gcMain.DataSource = view.Data;
                // Column setup follows the binding so that it acts on the columns of the new data
                // source.
                this.SetupGridColumns(view as GridMetricView);
            }
            else if(view.Data is IBindingList == false || view.Data is INotifyPropertyChanged == false )
            {
                this.gcMain.RefreshDataSource();  
            }
        }

        protected override void OnViewChanged(IMetricView view)
        {
            base.OnViewChanged(view);

            var metricView = (GridMetricView)view;

            this.gvMain.BorderStyle = metricView.BorderVisible ? DevExpress.XtraEditors.Controls.BorderStyles.Simple : DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gvMain.GroupFormat = metricView.GroupHeaderFormat;
            // Groups are always expanded and have no expand or collapse buttons, so group rows act
            // as headings.
            this.gvMain.OptionsBehavior.AutoExpandAllGroups = true;
            // Fit mode stretches the columns to the grid width; Auto mode best-fits them in
            // SetupGridColumns instead.
            this.gvMain.OptionsView.ColumnAutoWidth = metricView.ColumnWidthMode == ColumnWidthMode.Fit;
            this.gvMain.OptionsView.ShowColumnHeaders = metricView.IsHeaderVisible;
            this.gvMain.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gvMain.OptionsView.ShowIndicator = metricView.IsIndicatorVisible;

            // The focused-row handler is attached only when the view has a selector to receive the
            // row.
            if (metricView.Selector != null)
            {
                this.gvMain.FocusedRowChanged += this.GridView_FocusedRowChanged;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void SetupGridColumns(GridMetricView metricView)
        {
            foreach (GridColumn column in this.gvMain.Columns)
            {
                if (column.ColumnType == typeof(System.DateTime))
                {
                    // DateTime columns use the general date and long time format.
                    column.DisplayFormat.FormatString = "G";
                }
                
                var columnIndex = column.AbsoluteIndex;
                // Hidden columns are skipped before grouping is considered, so a column listed in
                // both lists stays hidden and is never grouped.
                if (metricView.HiddenColumns != null && metricView.HiddenColumns.Contains(columnIndex))
                {
                    column.Visible = false;
                    continue;
                }

                if (metricView.GroupColumns != null)
                {
                    // A column's position in GroupColumns becomes its group level. With
                    // GroupColumns [3, 1], column 3 groups at level 0 and column 1 at level 1, and
                    // both are hidden. An unlisted column gets -1, which leaves it ungrouped and
                    // visible.
                    var groupIndex = metricView.GroupColumns.IndexOf(columnIndex);
                    column.GroupIndex = groupIndex;
                    column.Visible = groupIndex < 0;
                }
            }
            // Auto width mode sizes each column to its content after the other settings are
            // applied.
            if (metricView.ColumnWidthMode == ColumnWidthMode.Auto)
            {
                this.gvMain.BestFitColumns();
            }
        }

        private DevExpress.XtraGrid.GridControl gcMain;
        private DevExpress.XtraGrid.Views.Grid.GridView gvMain;

        private void GridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Invalid handles and group rows are ignored; only a data row's handle is passed to
            // the selector as its index.
            if (this.gvMain.IsValidRowHandle(e.FocusedRowHandle) && !this.gvMain.IsGroupRow(e.FocusedRowHandle))
            {
                ((GridMetricView)(this.View)).Selector.SelectedIndex = e.FocusedRowHandle;
            }
        }

        private void GridControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
            {
                // F5 runs the view's registered update action. If the view has none, the key is
                // left unhandled.
                var updateAction = this.View.GetAction(GridMetricView.UpdateByPressingF5EventId);
                if (updateAction != null)
                {
                    updateAction.Handler(this.View, null);
                    e.Handled = true;
                }
            }
        }
    }
}
