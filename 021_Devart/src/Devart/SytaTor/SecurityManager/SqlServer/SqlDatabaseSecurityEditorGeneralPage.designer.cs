namespace Devart.SytaTor.SecurityManager.SqlServer
{
	internal partial class SqlDatabaseSecurityEditorGeneralPage
	{
		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.gridControl1 = new Devart.Shell.Controls.CustomGridControl();
            this.customGridView1 = new Devart.Shell.Controls.CustomGridView();
            this.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customGridView1)).BeginInit();
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.MainView = this.customGridView1;
            this.gridControl1.Name = "gridControl";
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.customGridView1});
            // 
            // customGridView1
            // 
            this.gridControl1.AccessibleRole = System.Windows.Forms.AccessibleRole.Table;
            this.customGridView1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.customGridView1.GridControl = this.gridControl1;
            this.customGridView1.Name = "gridView";
            this.customGridView1.OptionsBehavior.Editable = false;
            this.customGridView1.OptionsCustomization.AllowFilter = false;
            this.customGridView1.OptionsCustomization.AllowGroup = false;
            this.customGridView1.OptionsCustomization.AllowSort = false;
            this.customGridView1.OptionsMenu.EnableColumnMenu = false;
            this.customGridView1.OptionsMenu.EnableFooterMenu = false;
            this.customGridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.customGridView1.OptionsNavigation.AutoFocusNewRow = true;
            this.customGridView1.OptionsNavigation.UseTabKey = false;
            this.customGridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.customGridView1.OptionsView
            .ColumnAutoWidth = false;
            this.customGridView1.OptionsView
            .ShowGroupPanel = false;
            this.customGridView1.OptionsView
            .RowAutoHeight = true;
            this.customGridView1.OptionsView
            .ShowIndicator = false;
            this.customGridView1.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Auto;
            this.customGridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.customGridView1.DoubleClick += new System.EventHandler(this.customGridView1_DoubleClick);
            // 
            // SqlDatabaseSecurityEditorGeneralPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Clear();
            this.Controls.Add(this.gridControl1);
            this.Name = "SqlDatabaseSecurityEditorGeneralPage";
            ((System.ComponentModel.ISupportInitialize)(this.customGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
		private Devart.Shell.Controls.CustomGridControl gridControl1;
		private Devart.Shell.Controls.CustomGridView customGridView1;
	}
}
