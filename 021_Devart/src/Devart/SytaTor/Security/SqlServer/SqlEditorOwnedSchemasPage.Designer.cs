using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;

using Devart.Shell.Controls;

namespace Devart.SytaTor.Security.SqlServer
{
	partial class SqlEditorOwnedSchemasPage
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.schemaGridControl = new Devart.Shell.Controls.CustomGridControl();
			this.schemaGridView = new Devart.Shell.Controls.CustomGridView();
			
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

			((System.ComponentModel.ISupportInitialize)(this.schemaGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.schemaGridControl)).BeginInit();
			this.SuspendLayout();
			// 
			// schemaGridControl
			// 
			this.schemaGridControl.Dock = DockStyle.Fill;
			this.schemaGridControl.MainView = this.schemaGridView;
			this.schemaGridControl.Name = "schemaGridControl";
			this.schemaGridControl.TabIndex = 0;
			this.schemaGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.schemaGridView});

			// 
			// schemaGridView
			// 
			this.schemaGridControl.AccessibleRole = System.Windows.Forms.AccessibleRole.Table;
			this.schemaGridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.schemaGridView.GridControl = this.schemaGridControl;
			this.schemaGridView.Name = "schemaGridView";
			this.schemaGridView.OptionsBehavior.Editable = true;
			this.schemaGridView.OptionsCustomization.AllowFilter = false;
			this.schemaGridView.OptionsCustomization.AllowGroup = false;
			this.schemaGridView.OptionsCustomization.AllowSort = false;
			this.schemaGridView.OptionsMenu.EnableColumnMenu = false;
			this.schemaGridView.OptionsMenu.EnableFooterMenu = false;
			this.schemaGridView.OptionsMenu.EnableGroupPanelMenu = false;
			this.schemaGridView.OptionsNavigation.AutoFocusNewRow = true;
			this.schemaGridView.OptionsNavigation.UseTabKey = false;
			this.schemaGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.schemaGridView.OptionsView.ColumnAutoWidth = true;
			this.schemaGridView.OptionsView.ShowGroupPanel = false;
			this.schemaGridView.OptionsView.RowAutoHeight = true;
			this.schemaGridView.OptionsView.ShowIndicator = false;
			this.schemaGridView.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
			this.schemaGridView.FocusRectStyle = DrawFocusRectStyle.None;
			// 
			// SqlEditorOwnedSchemasPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.schemaGridControl);
			this.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Name = "SqlEditorOwnedSchemasPage";
			((System.ComponentModel.ISupportInitialize)(this.schemaGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.schemaGridControl)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private CustomGridControl schemaGridControl;

		private CustomGridView schemaGridView;
		private RepositoryItemCheckEdit repositoryItemCheckEdit;
	}
}
