/*
 * Shows a radio-style list of SQL editors, the internal one and several Management Studio
 * releases, and stores the chosen one as SynchronizationEditorType. The value goes into an option
 * group whose name each subclass supplies. LoadToControls opens the group for editing and checks
 * the matching button. ApplyChanges writes the checked choice back and finishes the group, passing
 * true. DiscardChanges finishes it passing false. The group handle is kept in a field between
 * these calls, so ApplyChanges depends on LoadToControls having run first.
 */
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using Devart.SytaTor;
using Devart.SytaTor.SqlServer;
using Devart.Shell;
using Devart.Shell.Controls;
using App.SqlCompare;

namespace Devart.SytaTor.Compare
{
	public abstract class SqlComparisonSqlEditorOptionsPage : BaseOptionsControl
	{
		private LabelControl lbSettings;
		private CheckEdit rbInternal;
		private CheckEdit rbMSSMS2012;
		private CheckEdit rbMSSMS2014;
		private CheckEdit rbMSSMS2016;
		private CheckEdit rbMSSMS2017;
		private CheckEdit rbMSSMS2018;
        private CheckEdit rbMSSMS19;
		private TableLayoutPanel tlpMain;
		/// <summary>
		/// Set only by LoadToControls; it stays null until then.
		/// </summary>
		private IOptionGroup optionGroup;
		private IContainer components;

		protected abstract string OptionGroup { get; }

		public SqlComparisonSqlEditorOptionsPage()
		{
			InitializeComponent();
			UpdateSkinColors();

			// The leading ampersand makes the first letter of the localized text the button's
			// access key.
			rbInternal.Text = "&" + GlossaryRes.Internal;

			// A release the launcher reports as not installed still shows its button, but
			// disabled. LoadToControls can still check that button if the stored value names that
			// release.
			this.rbMSSMS2012.Enabled = SsmsEditorLauncher.IsMssms2012Installed();
			this.rbMSSMS2014.Enabled = SsmsEditorLauncher.IsMssms2014Installed();
			this.rbMSSMS2016.Enabled = SsmsEditorLauncher.IsMssms2016Installed();
			this.rbMSSMS2017.Enabled = SsmsEditorLauncher.IsMssms2017Installed();
			this.rbMSSMS2018.Enabled = SsmsEditorLauncher.IsMssms2018Installed();
            this.rbMSSMS19.Enabled = SsmsEditorLauncher.IsMssms19Installed();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		public override string HelpKeyword
		{
			get { return global::Devart.SytaTor.Utils.DbHelpKeywords.OptionsSchemaComparison; }
		}

		public override void LoadToControls()
		{
			optionGroup = ServiceManager.Options.StartEditGroup(OptionGroup);
			EditorType editorType = optionGroup.GetValue<EditorType>("SynchronizationEditorType");

			// A stored value that matches none of these branches leaves every button unchecked.
			if (editorType == EditorType.Internal)
				rbInternal.Checked = true;
            else if (editorType == EditorType.MSSMS2012)
                rbMSSMS2012.Checked = true;
            else if (editorType == EditorType.MSSMS2014)
				rbMSSMS2014.Checked = true;
			else if (editorType == EditorType.MSSMS2016)
				rbMSSMS2016.Checked = true;
			else if (editorType == EditorType.MSSMS2017)
				rbMSSMS2017.Checked = true;
			else if (editorType == EditorType.MSSMS2018)
				rbMSSMS2018.Checked = true;
            else if (editorType == EditorType.MSSMS19)
                rbMSSMS19.Checked = true;
        }

		public override void ApplyChanges()
		{
			// All buttons share RadioGroupIndex 0, so at most one is checked. If none is checked,
			// nothing is written and the stored value stays as loaded.
			if (rbInternal.Checked)
				optionGroup.SetValue("SynchronizationEditorType", EditorType.Internal);
            else if (rbMSSMS2012.Checked)
                optionGroup.SetValue("SynchronizationEditorType", EditorType.MSSMS2012);
            else if (rbMSSMS2014.Checked)
				optionGroup.SetValue("SynchronizationEditorType", EditorType.MSSMS2014);
			else if (rbMSSMS2016.Checked)
				optionGroup.SetValue("SynchronizationEditorType", EditorType.MSSMS2016);
			else if (rbMSSMS2017.Checked)
				optionGroup.SetValue("SynchronizationEditorType", EditorType.MSSMS2017);
			else if (rbMSSMS2018.Checked)
				optionGroup.SetValue("SynchronizationEditorType", EditorType.MSSMS2018);
            else if (rbMSSMS19.Checked)
                optionGroup.SetValue("SynchronizationEditorType", EditorType.MSSMS19);

            // The group is finished on every apply, including when no button was checked.
            ServiceManager.Options.FinishEditGroup(OptionGroup, true);
        }

		public override void DiscardChanges()
		{
			base.DiscardChanges();
			ServiceManager.Options.FinishEditGroup(OptionGroup, false);
		}

        #region Component Designer generated code

        /// <summary>
        /// Places the header label and seven radio buttons in one column of tlpMain, one per row.
        /// All buttons share one radio group, so checking one clears the others.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbSettings = new DevExpress.XtraEditors.LabelControl();
            this.rbInternal = new DevExpress.XtraEditors.CheckEdit();
            this.rbMSSMS2012 = new DevExpress.XtraEditors.CheckEdit();
            this.rbMSSMS2014 = new DevExpress.XtraEditors.CheckEdit();
            this.rbMSSMS2016 = new DevExpress.XtraEditors.CheckEdit();
            this.rbMSSMS2017 = new DevExpress.XtraEditors.CheckEdit();
            this.rbMSSMS2018 = new DevExpress.XtraEditors.CheckEdit();
            this.rbMSSMS19 = new DevExpress.XtraEditors.CheckEdit();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.rbInternal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbMSSMS2012.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbMSSMS2014.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbMSSMS2016.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbMSSMS2017.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbMSSMS2018.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbMSSMS19.Properties)).BeginInit();
            this.tlpMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbSettings
            // 
            this.lbSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbSettings.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbSettings.Appearance.Options.UseFont = true;
            this.lbSettings.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lbSettings.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.lbSettings.LineVisible = true;
            this.lbSettings.Location = new System.Drawing.Point(0, 0);
            this.lbSettings.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.lbSettings.Name = "lbSettings";
            this.lbSettings.Size = new System.Drawing.Size(408, 13);
            this.lbSettings.TabIndex = 0;
            this.lbSettings.Text = "SQL Editor";
            // 
            // rbInternal
            // 
            this.rbInternal.Location = new System.Drawing.Point(8, 21);
            this.rbInternal.Margin = new System.Windows.Forms.Padding(8, 0, 0, 8);
            this.rbInternal.Name = "rbInternal";
            this.rbInternal.Properties.AutoWidth = true;
            this.rbInternal.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbInternal.Properties.RadioGroupIndex = 0;
            this.rbInternal.Size = new System.Drawing.Size(69, 19);
            this.rbInternal.TabIndex = 0;
            this.rbInternal.TabStop = false;
            // 
            // rbMSSMS2012
            // 
            this.rbMSSMS2012.Location = new System.Drawing.Point(8, 48);
            this.rbMSSMS2012.Margin = new System.Windows.Forms.Padding(8, 0, 0, 8);
            this.rbMSSMS2012.Name = "rbMSSMS2012";
            this.rbMSSMS2012.Properties.AutoWidth = true;
            this.rbMSSMS2012.Properties.Caption = "Microsoft SQL Server Management Studio 201&2";
            this.rbMSSMS2012.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbMSSMS2012.Properties.RadioGroupIndex = 0;
            this.rbMSSMS2012.Size = new System.Drawing.Size(248, 19);
            this.rbMSSMS2012.TabIndex = 1;
            this.rbMSSMS2012.TabStop = false;
            // 
            // rbMSSMS2014
            // 
            this.rbMSSMS2014.Location = new System.Drawing.Point(8, 75);
            this.rbMSSMS2014.Margin = new System.Windows.Forms.Padding(8, 0, 0, 8);
            this.rbMSSMS2014.Name = "rbMSSMS2014";
            this.rbMSSMS2014.Properties.AutoWidth = true;
            this.rbMSSMS2014.Properties.Caption = "Microsoft SQL Server Management Studio 201&4";
            this.rbMSSMS2014.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbMSSMS2014.Properties.RadioGroupIndex = 0;
            this.rbMSSMS2014.Size = new System.Drawing.Size(248, 19);
            this.rbMSSMS2014.TabIndex = 2;
            this.rbMSSMS2014.TabStop = false;
            // 
            // rbMSSMS2016
            // 
            this.rbMSSMS2016.Location = new System.Drawing.Point(8, 102);
            this.rbMSSMS2016.Margin = new System.Windows.Forms.Padding(8, 0, 0, 8);
            this.rbMSSMS2016.Name = "rbMSSMS2016";
            this.rbMSSMS2016.Properties.AutoWidth = true;
            this.rbMSSMS2016.Properties.Caption = "Microsoft SQL Server Management Studio 201&6";
            this.rbMSSMS2016.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbMSSMS2016.Properties.RadioGroupIndex = 0;
            this.rbMSSMS2016.Size = new System.Drawing.Size(248, 19);
            this.rbMSSMS2016.TabIndex = 3;
            this.rbMSSMS2016.TabStop = false;
            // 
            // rbMSSMS2017
            // 
            this.rbMSSMS2017.Location = new System.Drawing.Point(8, 129);
            this.rbMSSMS2017.Margin = new System.Windows.Forms.Padding(8, 0, 0, 8);
            this.rbMSSMS2017.Name = "rbMSSMS2017";
            this.rbMSSMS2017.Properties.AutoWidth = true;
            this.rbMSSMS2017.Properties.Caption = "Microsoft SQL Server Management Studio 201&7";
            this.rbMSSMS2017.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbMSSMS2017.Properties.RadioGroupIndex = 0;
            this.rbMSSMS2017.Size = new System.Drawing.Size(248, 19);
            this.rbMSSMS2017.TabIndex = 4;
            this.rbMSSMS2017.TabStop = false;
            // 
            // rbMSSMS2018
            // 
            this.rbMSSMS2018.Location = new System.Drawing.Point(8, 156);
            this.rbMSSMS2018.Margin = new System.Windows.Forms.Padding(8, 0, 0, 8);
            this.rbMSSMS2018.Name = "rbMSSMS2018";
            this.rbMSSMS2018.Properties.AutoWidth = true;
            this.rbMSSMS2018.Properties.Caption = "Microsoft SQL Server Management Studio 201&8";
            this.rbMSSMS2018.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbMSSMS2018.Properties.RadioGroupIndex = 0;
            this.rbMSSMS2018.Size = new System.Drawing.Size(248, 19);
            this.rbMSSMS2018.TabIndex = 5;
            this.rbMSSMS2018.TabStop = false;
            // 
            // rbMSSMS19
            // 
            this.rbMSSMS19.Location = new System.Drawing.Point(8, 176);
            this.rbMSSMS19.Margin = new System.Windows.Forms.Padding(8, 0, 0, 8);
            this.rbMSSMS19.Name = "rbMSSMS19";
            this.rbMSSMS19.Properties.AutoWidth = true;
            this.rbMSSMS19.Properties.Caption = "Microsoft SQL Server Management Studio 1&9";
            this.rbMSSMS19.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbMSSMS19.Properties.RadioGroupIndex = 0;
            this.rbMSSMS19.Size = new System.Drawing.Size(248, 19);
            this.rbMSSMS19.TabIndex = 6;
            this.rbMSSMS19.TabStop = false;
            // 
            // tlpMain
            // 
            this.tlpMain.AutoSize = true;
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.lbSettings, 0, 0);
            this.tlpMain.Controls.Add(this.rbInternal, 0, 1);
            this.tlpMain.Controls.Add(this.rbMSSMS2012, 0, 2);
            this.tlpMain.Controls.Add(this.rbMSSMS2014, 0, 3);
            this.tlpMain.Controls.Add(this.rbMSSMS2016, 0, 4);
            this.tlpMain.Controls.Add(this.rbMSSMS2017, 0, 5);
            this.tlpMain.Controls.Add(this.rbMSSMS2018, 0, 6);
            this.tlpMain.Controls.Add(this.rbMSSMS19, 0, 7);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(0);
            this.tlpMain.Name = "tableLayoutPanel";
            this.tlpMain.RowCount = 8;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpMain.Size = new System.Drawing.Size(408, 203);
            this.tlpMain.TabIndex = 4;
            // 
            // SqlComparisonSqlEditorOptionsPage
            // 
            this.Controls.Add(this.tlpMain);
            this.Name = "SqlComparisonSqlEditorOptionsPage";
            ((System.ComponentModel.ISupportInitialize)(this.rbInternal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbMSSMS2012.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbMSSMS2014.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbMSSMS2016.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbMSSMS2017.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbMSSMS2018.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbMSSMS19.Properties)).EndInit();
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Replaces the designer's fixed captions with localized strings. rbInternal is not handled
        /// here; the constructor sets its text.
        /// </summary>
        private void UpdateSkinColors()
        {
            lbSettings.Text = SqlCompareRes.SqlComparisonSqlEditorOptionsPage_lbSettings_Text;
            rbMSSMS2012.Properties.Caption = SqlCompareRes.SqlComparisonSqlEditorOptionsPage_rbMSSMS2012_Properties_Caption;
            rbMSSMS2014.Properties.Caption = SqlCompareRes.SqlComparisonSqlEditorOptionsPage_rbMSSMS2014_Properties_Caption;
            rbMSSMS2016.Properties.Caption = SqlCompareRes.SqlComparisonSqlEditorOptionsPage_rbMSSMS2016_Properties_Caption;
            rbMSSMS2017.Properties.Caption = SqlCompareRes.SqlComparisonSqlEditorOptionsPage_rbMSSMS2017_Properties_Caption;
            rbMSSMS2018.Properties.Caption = SqlCompareRes.SqlComparisonSqlEditorOptionsPage_rbMSSMS2018_Properties_Caption;
            rbMSSMS19.Properties.Caption = SqlCompareRes.SqlComparisonSqlEditorOptionsPage_rbMSSMS19_Properties_Caption;
        }

        #endregion
    }
}
