/*
 * Shows one wait-statistics table in a read-only, multi-select grid. SetWaitStatisticDataTable
 * swaps the data source, regenerates columns from the table's schema and fits their widths.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Devart.SytaTor.QueryProfiler;
using Devart.SytaTor.SqlServer.Profiler.Models;
using Devart.Shell.Controls;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace Devart.SytaTor.SqlServer.Profiler.UI
{
	internal class WaitStatsProfilerView : ScalableControl
	{
		private IContainer components;

		private CustomGridControl gridControl;

		private CustomGridView gridView;

		public WaitStatsProfilerView()
		{
			InitializeComponent();
		}

		public void SetWaitStatisticDataTable(DataTable taData)
		{
            // The check compares by reference, so passing the same table again does nothing, even
            // if its rows have changed, and its columns are not rebuilt.
            if (gridControl.DataSource != taData)
            {
                gridControl.DataSource = taData;
                gridView.PopulateColumns();
                gridView.RefreshData();
                gridView.BestFitColumns();
            }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.components = new Container();
            this.gridControl = new CustomGridControl();
            this.gridView = new CustomGridView();
            ((ISupportInitialize)(this.gridControl)).BeginInit();
            ((ISupportInitialize)(this.gridView)).BeginInit();
            SuspendLayout();
            // 
            // gridControl.EmbeddedNavigator
            // 
            this.gridControl.EmbeddedNavigator.Name = "";
            this.gridControl.Location = new Point(0, 0);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.TabIndex = 0;
            this.gridControl.TabStop = true;
            this.gridControl.Dock = DockStyle.Fill;
            // 
            // gridView
            // 
            this.gridView.BestFitMaxRowCount = -1;
            this.gridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.Editable = false;
            this.gridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.gridView.OptionsCustomization.AllowColumnMoving = false;
            this.gridView.OptionsCustomization.AllowColumnResizing = true;
            this.gridView.OptionsCustomization.AllowFilter = true;
            this.gridView.OptionsCustomization.AllowGroup = false;
            this.gridView.OptionsCustomization.AllowSort = true;
            this.gridView.OptionsHint.ShowCellHints = true;
            this.gridView.OptionsHint.ShowColumnHeaderHints = false;
            this.gridView.OptionsMenu.EnableColumnMenu = true;
            this.gridView.OptionsMenu.EnableFooterMenu = true;
            this.gridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView.OptionsNavigation.EnterMoveNextColumn = false;
            this.gridView.OptionsNavigation.UseTabKey = false;
            this.gridView.OptionsPrint.PrintHeader = false;
            this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView.OptionsSelection.EnableAppearanceFocusedRow = true;
            this.gridView.OptionsSelection.InvertSelection = true;
            this.gridView.OptionsSelection.MultiSelect = true;
            this.gridView.OptionsView.NewItemRowPosition = NewItemRowPosition.None;
            this.gridView.OptionsView.ShowDetailButtons = true;
            this.gridView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Default;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowIndicator = false;
            // 
            // WaitStatsProfilerView
            // 
            this.ClientSize = new Size(536, 565);
            this.Controls.Add(this.gridControl);
            this.Name = "WaitStatsProfilerView";
            ((ISupportInitialize)(this.gridView)).EndInit();
            ((ISupportInitialize)(this.gridControl)).EndInit();
            this.ResumeLayout(false);
		}
	}
}
