/*
 * Shows and edits execution-warning settings for one provider. ExecutionWarningsOptionView holds a
 * grid with one row per category and one checkbox column per available rule, plus a maximum script
 * size. LoadWarnings builds a new view model, binds the grid to its rows and captions the columns
 * from rule definitions. ExecutionWarningsViewModel builds each row as an ExpandoObject and turns
 * every checkbox change into an add or remove of a category rule. The spin editor is bound to
 * MaxScriptSize and writes straight through to the options.
 */
namespace ExecutionWarningsOptions {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Dynamic;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;
    using Devart.ComponentModel.MVVM;
    using Devart.SytaTor.ExecutionListener.ExecutionWarnings;
    using Devart.SytaTor.ExecutionListener.Interfaces;
    using Devart.Shell.Common;
    using DevExpress.Utils;

    internal class ExecutionWarningsOptionView : ViewBase {

        /// <summary>
        /// Replaced on every LoadWarnings call. The grid data source and the size binding both
        /// point at the current instance.
        /// </summary>
        private ExecutionWarningsViewModel viewModel;

        private Devart.Shell.Controls.RepositoryItemCategory categoryRepositoryItem;

        private IContainer components;

        private DevExpress.XtraGrid.GridControl gcWarnings;

        private DevExpress.XtraGrid.Views.Grid.GridView gvWarnings;

        private TableLayoutPanel tlMain;

        private DevExpress.XtraEditors.LabelControl lbMaxScriptSize;

        private DevExpress.XtraEditors.SpinEdit udMaxScriptSize;

        private DevExpress.XtraEditors.LabelControl lbSizeUnit;

        private Devart.Windows.Forms.XtraEditors.DStatusLabelControl lbNoteIgnoreCodeFragments;

        private string categoryCaption = Devart.SytaTor.ExecutionWarningsSR.CategoryColumnDisplayName;

        /// <summary>
        /// CategoryColumnDescription is a format string. The provider-categories caption from the
        /// shell fills its first placeholder.
        /// </summary>
        private string categoryToolTip = string.Format(CultureInfo.CurrentCulture, Devart.SytaTor.ExecutionWarningsSR.CategoryColumnDescription, Devart.Shell.ShellSR.OptionsForm_ProviderCategories);

        public ExecutionWarningsOptionView() {
            this.InitializeComponent();
            this.LocalizeComponent();
            // The two tag names fill the placeholders of the ignore-code-fragments hint. The hint
            // stays hidden unless LoadWarnings finds the feature available.
            this.lbNoteIgnoreCodeFragments.Status = new Devart.Windows.Forms.Data.Status(Devart.Windows.Forms.Data.StatusKind.Information, string.Format(Devart.SytaTor.ExecutionWarningsSR.IgnoreCodeFragmentsDescription, "nowarn", "endnowarn"));
            // The chained assignment sets the upper bound and the initial value together, both
            // 10240. The unit label shows the value in kilobytes. The mask still accepts up to
            // five digits, but MaxValue caps the result.
            this.udMaxScriptSize.EditValue = this.udMaxScriptSize.Properties.MaxValue = 10240m;
            // Fixes the spin editor at its preferred width so the table layout cannot stretch or
            // shrink it.
            this.udMaxScriptSize.MinimumSize = this.udMaxScriptSize.MaximumSize = new Size(this.udMaxScriptSize.PreferredSize.Width, this.udMaxScriptSize.Height);
            this.categoryRepositoryItem = new Devart.Shell.Controls.RepositoryItemCategory();
            // Removing the buttons leaves the category cells showing only the category, with no
            // dropdown.
            this.categoryRepositoryItem.Buttons.Clear();
        }

        public string GetCategoryCaption() {
            return this.categoryCaption;
        }

        public void SetCategoryCaption(string value) {
            this.categoryCaption = value;
        }

        public string GetCategoryToolTip() {
            return this.categoryToolTip;
        }

        public void SetCategoryToolTip(string value) {
            this.categoryToolTip = value;
        }

        /// <summary>
        /// Order matters here. The old size binding is cleared before a new one is added at the
        /// end, because WinForms rejects a second binding to the same EditValue property. Columns
        /// only exist after PopulateColumns, so captions are applied after it.
        /// </summary>
        public void LoadWarnings(IExecutionWarningsOptions options, Guid providerId) {
            this.viewModel = new ExecutionWarningsViewModel(options, providerId);
            this.lbNoteIgnoreCodeFragments.Visible = this.viewModel.IsIgnoreCodeFragmentsAvailable();
            this.udMaxScriptSize.DataBindings.Clear();

            this.gcWarnings.DataSource = this.viewModel.GetRows();
            this.gvWarnings.PopulateColumns();

            // Fills the category editor with the same category list the view model used to build
            // the rows.
            this.categoryRepositoryItem.Fill(ExecutionWarningsOptionGroup.GetAvailableCategories(providerId));

            var definitions = this.viewModel.Options.GetAvailableDefinitions(providerId);
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in this.gvWarnings.Columns) {
                // The category column is read-only and uses the category editor.
                // gvWarnings_ShowingEditor also keeps it from opening an editor.
                if (column.FieldName == "CategoryName") {
                    column.OptionsColumn.ReadOnly = true;
                    column.Caption = this.GetCategoryCaption();
                    column.ColumnEdit = this.categoryRepositoryItem;
                    column.ToolTip = this.GetCategoryToolTip();
                }
                else {
                    // Rule columns are named after definition names. A column with no matching
                    // definition keeps the caption and tooltip that PopulateColumns gave it.
                    var definition = definitions.FirstOrDefault(candidate => candidate.Name == column.FieldName);
                    if (definition != null) {
                        column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                        column.Caption = definition.DisplayName;
                        column.ToolTip = definition.Description;
                    }
                }
            }

            // Max expects at least one rule column and throws on an empty sequence. For example,
            // best widths of 60, 85 and 70 give every rule column width and MaxWidth 85.
            var columns = this.gvWarnings.Columns.Where(column => column.FieldName != "CategoryName");
            var maxWidth = columns.Max(column => column.GetBestWidth());

            foreach (DevExpress.XtraGrid.Columns.GridColumn column in columns) {
                column.Width = column.MaxWidth = maxWidth;
            }

            // OnPropertyChanged pushes every spin change into the view model right away, and from
            // there into Options.MaxScriptSize.
            this.udMaxScriptSize.DataBindings.Add("EditValue", this.viewModel, "MaxScriptSize", false, DataSourceUpdateMode.OnPropertyChanged);
        }

        private void gvWarnings_ShowingEditor(object sender, CancelEventArgs e) {
            // Uses OR so that a cancellation set by another handler is kept.
            e.Cancel |= this.gvWarnings.FocusedColumn.FieldName == "CategoryName";
        }

        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout: row 0 holds the size label, spin editor and unit. Row 1 holds the grid across
        /// three columns and takes all remaining height. Row 2 holds the hint docked at the bottom.
        /// </summary>
        private void InitializeComponent() {
            this.gcWarnings = new DevExpress.XtraGrid.GridControl();
            this.gvWarnings = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tlMain = new TableLayoutPanel();
            this.lbMaxScriptSize = new DevExpress.XtraEditors.LabelControl();
            this.udMaxScriptSize = new DevExpress.XtraEditors.SpinEdit();
            this.lbSizeUnit = new DevExpress.XtraEditors.LabelControl();
            this.lbNoteIgnoreCodeFragments = new Devart.Windows.Forms.XtraEditors.DStatusLabelControl();
            ((ISupportInitialize)(this.gcWarnings)).BeginInit();
            ((ISupportInitialize)(this.gvWarnings)).BeginInit();
            ((ISupportInitialize)(this.udMaxScriptSize.Properties)).BeginInit();
            this.tlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // gcWarnings
            // 
            this.tlMain.SetColumnSpan(this.gcWarnings, 3);
            this.gcWarnings.Dock = DockStyle.Fill;
            this.gcWarnings.Location = new Point(0, 28);
            this.gcWarnings.MainView = this.gvWarnings;
            this.gcWarnings.Margin = new Padding(0, 0, 0, 8);
            this.gcWarnings.Name = "gcWarnings";
            this.gcWarnings.Size = new Size(466, 255);
            this.gcWarnings.TabIndex = 3;
            this.gcWarnings.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gvWarnings });
            // 
            // gvWarnings
            // 
            this.gvWarnings.GridControl = this.gcWarnings;
            this.gvWarnings.Name = "gvWarnings";
            this.gvWarnings.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gvWarnings.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gvWarnings.OptionsCustomization.AllowColumnMoving = false;
            this.gvWarnings.OptionsCustomization.AllowFilter = false;
            this.gvWarnings.OptionsCustomization.AllowQuickHideColumns = false;
            this.gvWarnings.OptionsCustomization.AllowSort = false;
            this.gvWarnings.OptionsMenu.EnableColumnMenu = false;
            this.gvWarnings.OptionsMenu.EnableFooterMenu = false;
            this.gvWarnings.OptionsMenu.EnableGroupPanelMenu = false;
            this.gvWarnings.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gvWarnings.OptionsNavigation.UseTabKey = false;
            this.gvWarnings.OptionsView.ShowGroupPanel = false;
            this.gvWarnings.OptionsView.ShowIndicator = false;
            this.gvWarnings.ShowingEditor += this.gvWarnings_ShowingEditor;
            // 
            // tlMain
            // 
            this.tlMain.ColumnCount = 3;
            this.tlMain.ColumnStyles.Add(new ColumnStyle());
            this.tlMain.ColumnStyles.Add(new ColumnStyle());
            this.tlMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlMain.Controls.Add(this.lbMaxScriptSize, 0, 0);
            this.tlMain.Controls.Add(this.udMaxScriptSize, 1, 0);
            this.tlMain.Controls.Add(this.lbSizeUnit, 2, 0);
            this.tlMain.Controls.Add(this.gcWarnings, 0, 1);
            this.tlMain.Controls.Add(this.lbNoteIgnoreCodeFragments, 0, 2);
            this.tlMain.Dock = DockStyle.Fill;
            this.tlMain.Location = new Point(0, 0);
            this.tlMain.Margin = new Padding(0);
            this.tlMain.Name = "tlMain";
            this.tlMain.RowCount = 3;
            this.tlMain.RowStyles.Add(new RowStyle());
            this.tlMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlMain.RowStyles.Add(new RowStyle());
            this.tlMain.Size = new Size(466, 343);
            this.tlMain.TabIndex = 0;
            // 
            // lbMaxScriptSize
            // 
            this.lbMaxScriptSize.Anchor = AnchorStyles.Left;
            this.lbMaxScriptSize.Location = new Point(0, 3);
            this.lbMaxScriptSize.Margin = new Padding(0, 0, 4, 8);
            this.lbMaxScriptSize.Name = "lbMaxScriptSize";
            this.lbMaxScriptSize.Size = new Size(127, 13);
            this.lbMaxScriptSize.TabIndex = 0;
            this.lbMaxScriptSize.Text = "&Max script size to analyze:";
            // 
            // udMaxScriptSize
            // 
            this.udMaxScriptSize.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.udMaxScriptSize.Location = new Point(131, 0);
            this.udMaxScriptSize.Margin = new Padding(0, 0, 4, 8);
            this.udMaxScriptSize.Name = "udMaxScriptSize";
            this.udMaxScriptSize.Properties.Mask.EditMask = "\\d{1,5}";
            this.udMaxScriptSize.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.udMaxScriptSize.Size = new Size(66, 20);
            this.udMaxScriptSize.TabIndex = 1;
            // 
            // lbSizeUnit
            // 
            this.lbSizeUnit.Anchor = AnchorStyles.Left;
            this.lbSizeUnit.Location = new Point(201, 3);
            this.lbSizeUnit.Margin = new Padding(0, 0, 0, 8);
            this.lbSizeUnit.Name = "lbSizeUnit";
            this.lbSizeUnit.Size = new Size(12, 13);
            this.lbSizeUnit.TabIndex = 2;
            this.lbSizeUnit.Text = "KB";
            // 
            // lbNote_IgnoreCodeFragments
            // 
            this.tlMain.SetColumnSpan(this.lbNoteIgnoreCodeFragments, 3);
            this.lbNoteIgnoreCodeFragments.AllowHtmlString = true;
            this.lbNoteIgnoreCodeFragments.Dock = DockStyle.Bottom;
            this.lbNoteIgnoreCodeFragments.Location = new Point(0, 291);
            this.lbNoteIgnoreCodeFragments.Margin = new Padding(0, 0, 0, 8);
            this.lbNoteIgnoreCodeFragments.Name = "lbNote_IgnoreCodeFragments";
            this.lbNoteIgnoreCodeFragments.Size = new Size(437, 52);
            this.lbNoteIgnoreCodeFragments.TabIndex = 4;
            // 
            // ExecutionWarningsOptionView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tlMain);
            this.Name = "ExecutionWarningsOptionView";
            this.Size = new Size(466, 343);
            ((ISupportInitialize)(this.gcWarnings)).EndInit();
            ((ISupportInitialize)(this.gvWarnings)).EndInit();
            ((ISupportInitialize)(this.udMaxScriptSize.Properties)).EndInit();
            this.tlMain.ResumeLayout(false);
            this.tlMain.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Must run after InitializeComponent so the resource texts replace the designer's literal
        /// captions.
        /// </summary>
        private void LocalizeComponent() {
            this.lbMaxScriptSize.Text = Devart.SytaTor.ExecutionWarningsRes.ExecutionWarningsOptionView_lbMaxScriptSize_Text;
            this.lbSizeUnit.Text = Devart.SytaTor.ExecutionWarningsRes.ExecutionWarningsOptionView_lbSizeUnit_Text;
        }
    }


    /// <summary>
    /// Turns per-category rule activation into bindable rows. Each row is an ExpandoObject with a
    /// CategoryName entry holding the category and one boolean entry per available definition name.
    /// </summary>
    internal class ExecutionWarningsViewModel : ViewModelBase {

        private readonly Guid providerId;

        private readonly IExecutionWarningsOptions options;

        private readonly IBindingList rows = new BindingList<ExpandoObject>();

        public ExecutionWarningsViewModel(IExecutionWarningsOptions options, Guid providerId) {
            this.options = Devart.ComponentModel.Argument.VerifyNotNull<IExecutionWarningsOptions>(options, "options");
            this.providerId = providerId;

            this.FillRows();
        }

        public IExecutionWarningsOptions Options {
            get { return this.options; }
        }

        public IBindingList GetRows() {
            return this.rows;
        }

        public int MaxScriptSize {
            get { return this.Options.MaxScriptSize; }
            set { this.SetPropertyValue(() => this.Options.MaxScriptSize, value, null, "MaxScriptSize"); }
        }

        public bool IsIgnoreCodeFragmentsAvailable() {
            return Devart.Shell.ServiceManager.Features.IsAvailable("ExecutionWarningsIgnoreCodeFragments");
        }

        /// <summary>
        /// The category whose Id is Guid.Empty is held back and added last. For example, categories
        /// [Empty, A, B] give rows A, B, then the Empty one. VerifyNotNull throws if no category
        /// has an empty Id.
        /// </summary>
        private void FillRows() {
            object anyCategoryItem = null;

            foreach (var category in ExecutionWarningsOptionGroup.GetAvailableCategories(this.providerId)) {
                var item = this.CreateRow(category, this.providerId);

                if (category.Id == Guid.Empty) {
                    anyCategoryItem = item;
                }
                else {
                    this.GetRows().Add(item);
                }
            }

            this.GetRows().Add(Devart.ComponentModel.Argument.VerifyNotNull<object>(anyCategoryItem, "anyCategoryItem"));
        }

        /// <summary>
        /// A cell starts true when a definition with the same name is among the category's active
        /// definitions. For example, available X and Y with X active give X = true and Y = false.
        /// </summary>
        private object CreateRow(Devart.Shell.ICategory category, Guid providerId) {
            var item = new ExpandoObject();
            IDictionary<string, object> values = item;
            values["CategoryName"] = category;

            var activeDefinitions = this.Options.GetActiveDefinitions(providerId, category.Id);

            foreach (var definition in this.Options.GetAvailableDefinitions(providerId)) {
                var definitionName = definition.Name;
                values[definitionName] = activeDefinitions.Any(active => active.Name == definitionName);
            }

            ((INotifyPropertyChanged)item).PropertyChanged += (s, e) => {
                if (this.Options.GetAvailableDefinitions(providerId).Any(definition => definition.ProviderId == providerId && definition.Name == e.PropertyName)) {
                    this.UpdateCategoryRule(e.PropertyName, (bool)values[e.PropertyName], category.Id);
                }
            };

            return item;
        }

        /// <summary>
        /// Checking a cell adds the rule to the category and unchecking removes it. The options
        /// object holds the change.
        /// </summary>
        private void UpdateCategoryRule(string definitionName, bool active, Guid categoryId) {
            if (active) {
                this.Options.AddCategoryRule(categoryId, definitionName);
            }
            else {
                this.Options.RemoveCategoryRule(categoryId, definitionName);
            }
        }
    }
}
