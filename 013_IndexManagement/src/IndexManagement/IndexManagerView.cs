/*
 * Shows the results of an index analysis in two grids: rows that need action, which the user can
 * check, and rows that need none. A header holds search, reanalyze, options, database and
 * connection pickers. The private FixState value drives PaintView, which enables controls,
 * switches between the grid page and the "select a connection" page, and calls the presenter:
 * Refresh starts an analysis plus a timer that shows a wait overlay if the view is still in
 * Refresh, and Fix turns the Fix button into Stop and fixes the checked rows.
 * IndexManagerPresenter owns the rows and their counts, and the view reads CheckedItemCount,
 * ActionRowCount, NoActionRowCount and IsBusy to set labels and button states. Connection and
 * database choices go through SetStore, which initializes the presenter and raises
 * onDatabaseChanged to subscribers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Devart.SytaTor;
using Devart.SytaTor.Controls;
using Devart.SytaTor.IndexManager;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.UI.Interfaces;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Common.Utils;
using Devart.Shell.Controls;
using Devart.Shell.UI.XtraBars;
using Devart.Windows.Forms.Data;
using Devart.Windows.Forms.Utils;
using Devart.Windows.Forms.XtraBars;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTab;

namespace IndexManagement {

	internal class IndexManagerView : Devart.Shell.Controls.ScalableControl, Devart.Shell.ICommandTarget, IShortcutContextProvider {

		#region Fields

		/// <summary>
		/// Semicolon-separated field names given to both grids' find panels, so search text is
		/// matched only against index names and parent names.
		/// </summary>
		private const string SearchColumnNames = "IndexName;ParentName";

		/// <summary>
		/// Layout id of the action view; the constructor sets it together with layout version "1".
		/// </summary>
		private static readonly Guid FirstDiscoveryCategoryId = new Guid("36BFDFAE-6599-401F-A913-57B9A9B86410");

		/// <summary>
		/// Layout id of the no-action view; the constructor sets it together with layout version
		/// "1".
		/// </summary>
		private static readonly Guid SecondCategoryId = new Guid("6BA57925-7432-4F5F-94B7-DA035074FF5A");

		/// <summary>
		/// Handle of the wait overlay shown over tcMain in RefreshLong. PaintView closes it
		/// whenever it paints a state other than Refresh while a connection and a database are
		/// chosen.
		/// </summary>
		private WaitOverlayControlHandle waitOverlayControlHandle;

		/// <summary>
		/// State of the last completed PaintView. It is assigned at the end of PaintView, so inside
		/// PaintView it still holds the previous state, which the Pending case uses to detect a
		/// finished fix.
		/// </summary>
		private FixState viewState;

		private IndexManagerPresenter scPresenter;

		private IErrorProvider errorProvider;

		/// <summary>
		/// True only while PaintView runs. At any other time tcMain_SelectedPageChanging cancels
		/// page switches, so the header-less tab control changes page only through PaintView.
		/// </summary>
		private bool allowTabChanging;

		/// <summary>
		/// Multicast delegate built by AddConnectionChanged and RemoveConnectionChanged. It is
		/// invoked with this view as the sender.
		/// </summary>
		private Action<object, IConnectionContext> onDatabaseChanged;

		/// <summary>
		/// Maps each grid to its expand/collapse button. Its keys are also the set of grids that
		/// ExpandCollapseGrid and ShowHideGrid loop over.
		/// </summary>
		private readonly Dictionary<GridControl, TransparentButton> gridControlArrows = new Dictionary<GridControl, TransparentButton>();

		#endregion Fields

		#region Designer Fields

		private IContainer components;
		private TableLayoutPanel tlpAction;
		private Panel pnActionColor;
		private TransparentButton btExpandCollapseAction;
		private CheckEdit chkIncludeAllAction;
		private SimpleButton btFix;
		private DropDownButton btScriptChanges;
		private DropDownButton btExportToCsv;
		private CustomGridControl gcAction;
		private CheckColumnGridView gvAction;
		private TableLayoutPanel tlpNoAction;
		private Panel pnNoActionColor;
		private TransparentButton btExpandCollapseNoAction;
		private LabelControl lbNoActionRequired;
		private CustomGridControl gcNoAction;
		private CustomGridView gvNoAction;
		private FilterEdit fcSearch;
		private TableLayoutPanel tlpHeader;
		private SimpleButton btRefresh;
		private SimpleButton btOptions;
		private RepositoryItemImageComboBox riActionType;
		private RepositoryItemImageComboBox riResult;
		private BitmapBarManager barManager;
		private PopupMenu cpScriptChanges;
		private PopupMenu cpExportToCsv;
		private DBarButtonItem pbtScriptToQuery;
		private DBarButtonItem pbtScriptToClipboard;
		private DBarButtonItem pbtExportAll;
		private DBarButtonItem pbtExportSelected;
		private BarDockControl barDockControlTop;
		private System.Windows.Forms.Timer timer;
		private SimpleButton btCancel;
		private DToolTipController tipControllerMain;
		private ConnectionComboBox cbConnection;
		private DatabaseComboBox cbDatabase;
		private XtraTabControl tcMain;
		private XtraTabPage tpGrids;
		private TableLayoutPanel tlpGrids;
		private LabelControl lbNoFragmentedIndexesFound;
		private RepositoryItemImageTextEdit riParentName;
		private DToolTipController tipControllerCombo;
		private XtraTabPage tpNoConnection;
		private LabelControl lbSelectConnectionAndDatabase;
		private PictureBox pbLogo;

		#endregion Designer Fields

		#region Internal Enums

		/// <summary>
		/// View states: Pending is idle with the header enabled; Loading covers programmatic combo
		/// changes; Refresh starts an analysis; RefreshLong shows the overlay after the timer
		/// fires; Fix runs while the presenter fixes the checked rows.
		/// </summary>
		private enum FixState {

			Pending,

			Loading,

			Refresh,

			RefreshLong,

			Fix

		}

		#endregion Internal Enums

		#region Constructors

		/// <summary>
		/// Order matters here. InitializeComponent must run first because every helper touches its
		/// controls. The presenter must exist before PaintView, which reads
		/// scPresenter.ActionRowCount. gridControlArrows must be filled before ShowHideGrid, which
		/// indexes it.
		/// </summary>
		public IndexManagerView() {
			InitializeComponent();

			InitializeTexts();
			InitializeScriptGenerateMenu();
			InitializeExportMenu();
			InitializeIcons();

			gvAction.OptionsLayout.Id = FirstDiscoveryCategoryId;
			gvAction.OptionsLayout.LayoutVersion = "1";
			gvNoAction.OptionsLayout.Id = SecondCategoryId;
			gvNoAction.OptionsLayout.LayoutVersion = "1";

			cbDatabase.Presenter = ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<IDatabaseComboBoxPresenter>();

			cbDatabase.Properties.NullValuePrompt = SqlIndexManagerSR.IndexManagerView_cbDatabase_Properties_NullValuePrompt;
			cbDatabase.Properties.NullValuePromptShowForEmptyValue = true;
			// A combo drop-down button is added only when the editor has none, so the control
			// never ends up with two.
			if (cbDatabase.Properties.Buttons.Count == 0) {
				cbDatabase.Properties.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
			}
			if (cbConnection.Properties.Buttons.Count == 0) {
				cbConnection.Properties.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
			}

			scPresenter = new IndexManagerPresenter(this);

			gridControlArrows.Add(gcAction, btExpandCollapseAction);
			gridControlArrows.Add(gcNoAction, btExpandCollapseNoAction);

			btCancel.Text = GlossaryRes.CancelButtonText;

			tcMain.ShowTabHeader = DefaultBoolean.False;
			gvAction.OptionsFind.FindFilterColumns = gvNoAction.OptionsFind.FindFilterColumns = SearchColumnNames;

			// "0000" is appended before the best width is measured, so the minimum width leaves
			// room for four more characters as the counts grow. The second InitializeTexts call
			// below then restores the caption.
			chkIncludeAllAction.Properties.AutoWidth = false;
			chkIncludeAllAction.Text += "0000";
			chkIncludeAllAction.MinimumSize = new Size(chkIncludeAllAction.CalcBestSize().Width, chkIncludeAllAction.Height);

			InitializeTexts();
			// At this point the connection combo has no text, so painting Pending selects the
			// "select a connection" page.
			PaintView(FixState.Pending);
			ShowHideGrid(gcAction, true);

			// The style handler is detached again in Dispose. SetStyle applies the current colors
			// immediately.
			IVisualStyleService visualStyleService = ServiceManager.GetService<IVisualStyleService>();
			visualStyleService.StyleChanged += OnUserStyleChanged;
			SetStyle(visualStyleService);

			// Detached again at the start of Dispose.
			CategoryHelper.Instances[Constants.SqlProviderId].Changed += OnDefaultConnectionChanged;
		}

		#endregion Constructors

		#region Destructor

		/// <summary>
		/// The category handler is detached and any running presenter work is cancelled whether or
		/// not disposing is true. The style service and components are released only on the
		/// disposing path.
		/// </summary>
		protected override void Dispose(bool disposing) {
			CategoryHelper.Instances[Constants.SqlProviderId].Changed -= OnDefaultConnectionChanged;

			if (GetPresenter() != null) {
				GetPresenter().CancelRefresh();
			}
			if (disposing) {
				IVisualStyleService visualStyleService = ServiceManager.GetService<IVisualStyleService>();
				if (visualStyleService != null) {
					visualStyleService.StyleChanged -= OnUserStyleChanged;
				}
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion Destructor

		#region Properties

		public IndexManagerPresenter GetPresenter() {
			return scPresenter;
		}

		public IErrorProvider GetErrorProvider() {
			return errorProvider;
		}

		public void SetErrorProvider(IErrorProvider value) {
			errorProvider = value;
		}

		private bool AllowTabChanging {
			get { return allowTabChanging; }
			set { allowTabChanging = value; }
		}

		/// <summary>
		/// Availability is judged by the combo text, not the edit value; empty text counts as not
		/// chosen.
		/// </summary>
		private bool IsConnectionAvailable => !string.IsNullOrEmpty(cbConnection.Text);

		private bool IsDatabaseAvailable => !string.IsNullOrEmpty(cbDatabase.Text);

		#endregion Properties

		#region Public Methods

		public void ApplyOptions(IndexManagerOptions value) {
			scPresenter.SetOptions(value);
		}

		/// <summary>
		/// Yields DataRows lazily by data row index from 0 to DataRowCount - 1. It reads the action
		/// view at the moment of enumeration, and FilterEditorApplyFilter also uses DataRowCount as
		/// the filtered count.
		/// </summary>
		public IEnumerable<DataRow> EnumerateRows() {
			for (var row = 0; row < gvAction.DataRowCount; row++) {
				var dataRow = gvAction.GetDataRow(row);
				yield return dataRow;
			}
		}

		/// <summary>
		/// Loading makes cbConnection_EditValueChanged and OnRefresh(sender, e) return early, so
		/// setting the combos here neither clears rows nor starts an analysis. The finally block
		/// restores Pending even if combo setup throws. Binding and refreshing happen only when
		/// both combos end up with text.
		/// </summary>
		public void SelectConnection(IConnectionContext connectionSite) {
			PaintView(FixState.Loading);
			try {
				cbConnection.InitializeConnections();
				cbConnection.EditValue = connectionSite.GetDataConnection();
				cbDatabase.ConnectionSupport = connectionSite.GetDataConnection();
				cbDatabase.Text = connectionSite.DatabaseName;
				cbDatabase.Enabled = true;
			}
			finally {
				PaintView(FixState.Pending);
			}

			if (IsConnectionAvailable && IsDatabaseAvailable) {
				SetStore(connectionSite);
				PaintView(FixState.Refresh);
			}
		}

		public void ShowPending() {
			PaintView(FixState.Pending);
		}

		public void ResetPending() {
			PaintView(FixState.Pending);
		}

		/// <summary>
		/// Converts a data-source row index to a row handle before it clears the Checked cell.
		/// </summary>
		public void UncheckRow(int rowIndex) {
			gvAction.SetCellCheckState(gvAction.Columns["Checked"], gvAction.GetRowHandle(rowIndex), CheckState.Unchecked);
		}

		#endregion Public Methods

		#region Internal Methods

		/// <summary>
		/// Binds both tables and then configures their columns, which must include Checked,
		/// IndexItemInstance, Exception, ParentType, ActionType, ParentName and Result.
		/// </summary>
		internal void BindGrids(DataTable actionDataTable, DataTable noActionDataTable) {
			gcAction.DataSource = actionDataTable;
			gcNoAction.DataSource = noActionDataTable;

			GridColumn gcChecked = gvAction.Columns["Checked"];
			gvAction.AddCheckColumn(gcChecked);
			// A fresh check editor is created on each bind. Its EditValueChanged posts the value
			// at once, so CellValueChanged fires on the click instead of when the cell loses
			// focus.
			RepositoryItemCheckEdit riCheckEdit = new RepositoryItemCheckEdit();
			riCheckEdit.EditValueChanged += OnCheckEditValueChanged;
			gcChecked.ColumnEdit = riCheckEdit;
			gcChecked.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
			// Fixes the check column at 20 pixels, scaled for the current DPI.
			gcChecked.MaxWidth = gcChecked.MinWidth = ScaleHelper.ScaleHorizontal(20);

			GridColumn gcIndexItemInstance = gvAction.Columns["IndexItemInstance"];
			GridColumn gcException = gvAction.Columns["Exception"];
			GridColumn gcParentType = gvAction.Columns["ParentType"];
			// Chained assignments set VisibleIndex to -1, which hides the helper columns in both
			// views. Exception stays in the data and is read directly from the row by the Result
			// tooltip.
			int visibleIndex = gvNoAction.Columns["ParentType"].VisibleIndex = gvNoAction.Columns["IndexItemInstance"].VisibleIndex = -1;
			gcParentType.VisibleIndex = visibleIndex;
			gcIndexItemInstance.VisibleIndex = gcException.VisibleIndex = visibleIndex;
			OptionsColumn gcIndexItemInstanceOption = gvAction.Columns["IndexItemInstance"].OptionsColumn;
			OptionsColumn gcExceptionOption = gvAction.Columns["Exception"].OptionsColumn;
			OptionsColumn gcParentTypeOption = gvAction.Columns["ParentType"].OptionsColumn;
			// The helper columns are also removed from the customization form, so users cannot
			// show them again.
			gvNoAction.Columns["ParentType"].OptionsColumn.ShowInCustomizationForm = gvNoAction.Columns["IndexItemInstance"].OptionsColumn.ShowInCustomizationForm =
			gcParentTypeOption.ShowInCustomizationForm = gcExceptionOption.ShowInCustomizationForm = gcIndexItemInstanceOption.ShowInCustomizationForm = false;


			// Both views share one repository item for action types and one for parent names.
			gvAction.Columns["ActionType"].ColumnEdit =
				gvNoAction.Columns["ActionType"].ColumnEdit =
                    riActionType;
			gvAction.Columns["ParentName"].ColumnEdit =
				gvNoAction.Columns["ParentName"].ColumnEdit =
                    riParentName;
			gvAction.Columns["Result"].ColumnEdit = riResult;
			// Result shows only an icon per row, and filtering on it is disabled.
			gvAction.Columns["Result"].OptionsFilter.AllowFilter = false;
			gvAction.Columns["Checked"].ToolTip = SqlIndexManagerSR.IncludeIndexesToFix;
		}

		/// <summary>
		/// Works only on currently visible columns, so it must run after BindGrids has hidden the
		/// helper columns. Captions change only for field names found in the dictionary. Each
		/// column except Checked is shrunk to 10 and then gets its best width as its minimum, so
		/// its minimum fits its caption and content.
		/// </summary>
		internal void ApplyColumnCaptions(Dictionary<string, string> value) {
			var columns = new List<GridColumn>();
			columns.AddRange(gvAction.VisibleColumns.Cast<GridColumn>());
			columns.AddRange(gvNoAction.VisibleColumns.Cast<GridColumn>());

			foreach (var column in columns) {
				if (value.ContainsKey(column.FieldName)) {
					column.Caption = value[column.FieldName];
				}
				if (column.FieldName != "Checked") {
					column.Width = 10;
					column.MinWidth = column.GetBestWidth();
				}
			}
		}

		/// <summary>
		/// Clears the previous selection so that only the given row stays selected. The number is
		/// passed as a row handle.
		/// </summary>
		internal void SelectRowAt(int rowNumber) {
			gvAction.ClearSelection();
			gvAction.SelectRow(rowNumber);
		}

		#endregion Internal Methods

		#region Overriden Methods

		/// <summary>
		/// In IDE mode the logo is shown only when the space right of the connection combo exceeds
		/// the image width plus its margins. For example, Width 802 and cbConnection.Right 730
		/// leave 72 pixels, against a 20-pixel image plus 4 + 8 of margin, so the logo shows.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e) {
			base.OnSizeChanged(e);
			if (scPresenter != null && scPresenter.IsIdeMode) {
				pbLogo.Visible = Width - cbConnection.Right > (pbLogo.BackgroundImage.Width + pbLogo.Margin.Left + pbLogo.Margin.Right);
			}
		}

		#endregion Overriden Methods

		#region Private Methods

		/// <summary>
		/// Prepare icon for view after InitializeComponent.
		/// </summary>
		private void InitializeIcons() {
            // Without an image service the buttons keep text only, and riResult and riActionType
            // get no items.
            if (ServiceManager.Images == null) {
                return;
            }
			var imageRepository = ServiceManager.Images;
			// The logo image is loaded only if the picture box is visible at this point.
			if (pbLogo.Visible) {
				pbLogo.BackgroundImage = XamlImage.Load(Devart.SytaTor.Resources.Resources.Devart);
				pbLogo.BackgroundImageLayout = ImageLayout.Center;
				pbLogo.Width = pbLogo.BackgroundImage.Width;
				pbLogo.Height = pbLogo.BackgroundImage.Height;
			}
			btOptions.ImageLocation = ImageLocation.MiddleLeft;
			btOptions.Image = imageRepository.GetImage(18);
			btOptions.Width = btOptions.CalcBestSize().Width;
			btRefresh.ImageLocation = ImageLocation.MiddleLeft;
			btRefresh.Image = imageRepository.GetImage(43);
			btRefresh.Width = btRefresh.CalcBestSize().Width;
			btFix.Image = imageRepository.GetImage(70);
			btFix.ImageLocation = ImageLocation.MiddleLeft;
			riResult.SmallImages = imageRepository.ImageList;
			// Result values 0 to 4 each get an icon with empty text, so the column shows glyphs
			// only.
			riResult.Items.Add(new ImageComboBoxItem(string.Empty, 0, imageRepository.GetImageIndex(-1, SkinColors.White)));
			riResult.Items.Add(new ImageComboBoxItem(string.Empty, 1, imageRepository.GetImageIndex(823, SkinColors.White)));
			riResult.Items.Add(new ImageComboBoxItem(string.Empty, 2, imageRepository.GetImageIndex(824, SkinColors.White)));
			riResult.Items.Add(new ImageComboBoxItem(string.Empty, 3, imageRepository.GetImageIndex(70, SkinColors.White)));
			riResult.Items.Add(new ImageComboBoxItem(string.Empty, 4, imageRepository.GetImageIndex(20, SkinColors.White)));
			riActionType.SmallImages = imageRepository.ImageList;
			// Items are matched by value, not by position: 0 is None with no image, 2 is Rebuild
			// and 1 is Reorganize.
			riActionType.Items.Add(new ImageComboBoxItem(SqlIndexManagerSR.ActionNone, 0, -1));
			riActionType.Items.Add(new ImageComboBoxItem(SqlIndexManagerSR.ActionRebuild, 2, imageRepository.GetImageIndex(1018, SkinColors.White)));
			riActionType.Items.Add(new ImageComboBoxItem(SqlIndexManagerSR.ActionReorganize, 1, imageRepository.GetImageIndex(2434, SkinColors.White)));
			riParentName.ImageList = imageRepository.ImageList;
		}

		/// <summary>
		/// Initialize script changes menu after InitializeComponent.
		/// </summary>
		private void InitializeScriptGenerateMenu() {
			btScriptChanges.Text = CommonServicesSR.ScriptChangesCmdText;
			btScriptChanges.ImageList = ServiceManager.Images.ImageList;
			btScriptChanges.ImageIndex = ServiceManager.Images.GetImageIndex(829);

			pbtScriptToClipboard.Caption = CommonServicesSR.ScriptChangesToClipboardCmdText;
			pbtScriptToClipboard.Hint = CommonServicesSR.ScriptChangesToClipboardCmdTooltip;
			pbtScriptToClipboard.ImageIndex = ServiceManager.Images.GetImageIndex(1115);

			pbtScriptToQuery.Caption = CommonServicesSR.ScriptChangesToQueryCmdText;
			pbtScriptToQuery.Hint = CommonServicesSR.ScriptChangesToQueryCmdTooltip;
			pbtScriptToQuery.ImageIndex = ServiceManager.Images.GetImageIndex(1116);
		}

		/// <summary>
		/// Initialize export menu after InitializeComponent.
		/// </summary>
		private void InitializeExportMenu() {
			// btExportToCsv
			btExportToCsv.Text = SqlIndexManagerRes.IndexManagerView_btExportToCsv_Text;
			btExportToCsv.ToolTip = SqlIndexManagerRes.IndexManagerView_btExportToCsv_ToolTip;
			btExportToCsv.ImageList = ServiceManager.Images.ImageList;
			btExportToCsv.ImageIndex = ServiceManager.Images.GetImageIndex(4001);

			// pbtExportAll
			pbtExportAll.Caption = SqlIndexManagerRes.IndexManagerView_pbtExportAll_Caption;
			pbtExportAll.Hint = SqlIndexManagerRes.IndexManagerView_pbtExportAll_Hint;

			// pbtExportSelected
			pbtExportSelected.Caption = SqlIndexManagerRes.IndexManagerView_pbtExportSelected_Caption;
			pbtExportSelected.Hint = SqlIndexManagerRes.IndexManagerView_pbtExportSelected_Hint;
		}

		/// <summary>
		/// Initialize Button texts after InitializeComponent.
		/// </summary>
		private void InitializeTexts() {
			chkIncludeAllAction.Properties.Caption = SqlIndexManagerRes.IndexManagerView_chkIncludeAllAction_Properties_Caption;
			btFix.Text = SqlIndexManagerRes.IndexManagerView_btFix_Text;
			btExportToCsv.Text = SqlIndexManagerRes.IndexManagerView_btExportToCsv_Text;
			lbNoActionRequired.Text = SqlIndexManagerRes.IndexManagerView_lbNoActionRequired_Text;
			btOptions.Text = SqlIndexManagerRes.IndexManagerView_btOptions_Text;
			btFix.ToolTip = SqlIndexManagerRes.IndexManagerView_btFix_ToolTip;
			btExportToCsv.ToolTip = SqlIndexManagerRes.IndexManagerView_btExportToCsv_ToolTip;
			btScriptChanges.ToolTip = SqlIndexManagerRes.IndexManagerView_btScriptChanges_ToolTip;
			btRefresh.ToolTip = SqlIndexManagerRes.IndexManagerView_btRefresh_ToolTip;
			btOptions.ToolTip = SqlIndexManagerRes.IndexManagerView_btOptions_ToolTip;
			btRefresh.Text = SqlIndexManagerRes.IndexManagerView_btRefresh_Text;
			lbNoFragmentedIndexesFound.Text = SqlIndexManagerRes.IndexManagerView_lbNoFragmentedIndexesFound_Text;
			lbSelectConnectionAndDatabase.Text = SqlIndexManagerRes.IndexManagerView_lbSelectConnectionAndDatabase_Text;
		}

		/// <summary>
		/// Set style after InitializeComponent.
		/// </summary>
		/// <param name="visualStyleService"> Instance of visualStyleService.</param>
		private void SetStyle(IVisualStyleService visualStyleService) {
			btFix.Width = btFix.CalcBestSize().Width;
			btScriptChanges.Width = btScriptChanges.CalcBestSize().Width;
			btExportToCsv.Width = btExportToCsv.CalcBestSize().Width;
			btOptions.Width = btOptions.CalcBestSize().Width;

			pnActionColor.BackColor = visualStyleService.GetColor(SkinColors.Red);
			pnNoActionColor.BackColor = visualStyleService.GetColor(SkinColors.Green);
			tpNoConnection.BackColor = tpGrids.BackColor = tcMain.BackColor = visualStyleService.GetColor(SkinColors.Window);
			tpNoConnection.ForeColor = tpGrids.ForeColor = tcMain.ForeColor = visualStyleService.GetColor(SkinColors.WindowText);
		}

		/// <summary>
		/// Convenience overload for a single grid.
		/// </summary>
		private void ExpandCollapseGrid(GridControl gridControl) {
			ExpandCollapseGrid(new[] { gridControl });
		}

		/// <summary>
		/// With null, every grid in gridControlArrows is processed. Hidden grids are skipped.
		/// Columns are best-fitted, and any leftover panel width goes to IndexName. For example, a
		/// column total of 600 in an 802 panel widens IndexName by 202. Each grid needs an
		/// IndexName column.
		/// </summary>
		private void ExpandCollapseGrid(IEnumerable<GridControl> gridControls = null) {
			foreach (GridControl grid in gridControls ?? gridControlArrows.Keys) {
				if (!grid.Visible) {
					continue;
				}
				var view = grid.MainView as GridView;
				if (view != null) {
					view.BestFitColumns();
					var viewInfo = view.GetViewInfo() as GridViewInfo;
					var columnTotalWidth = viewInfo.ViewRects.ColumnTotalWidth;
					var columnPanelWidth = viewInfo.ViewRects.ColumnPanelWidth;
					if (columnTotalWidth < columnPanelWidth) {
						view.Columns["IndexName"].Width += columnPanelWidth - columnTotalWidth;
					}
				}
			}
		}

		/// <summary>
		/// AllowGrayed is on only while the state is set, so code can set Indeterminate but a user
		/// click only toggles between checked and unchecked. Examples: 0 checked gives Unchecked, 3
		/// of 5 gives Indeterminate, and 5 of 5 gives Checked.
		/// </summary>
		private void UpdateIncludeAllAction() {
			chkIncludeAllAction.Properties.AllowGrayed = true;
			chkIncludeAllAction.Properties.BeginInit();
			try {
				if (scPresenter.CheckedItemCount == 0) {
					chkIncludeAllAction.CheckState = CheckState.Unchecked;
				} else {
					chkIncludeAllAction.CheckState = scPresenter.CheckedItemCount == scPresenter.ActionRowCount ? CheckState.Checked : CheckState.Indeterminate;
				}
			} finally {
				chkIncludeAllAction.Properties.EndInit();
				chkIncludeAllAction.Properties.AllowGrayed = false;
			}

			UpdateIndicators();
		}

		/// <summary>
		/// The Fix button does not check IsBusy, so while a fix runs it stays clickable as Stop as
		/// long as at least one row is checked.
		/// </summary>
		private void UpdateIndicators() {
			chkIncludeAllAction.Text = string.Format(SqlIndexManagerRes.IndexManagerView_chkIncludeAllAction_Properties_Caption, scPresenter.CheckedItemCount, scPresenter.ActionRowCount);
			lbNoActionRequired.Text = string.Format(SqlIndexManagerRes.IndexManagerView_lbNoActionRequired_Text, scPresenter.NoActionRowCount, scPresenter.NoActionRowCount);

			btFix.Enabled = scPresenter.CheckedItemCount > 0;
			btScriptChanges.Enabled = !scPresenter.IsBusy && scPresenter.CheckedItemCount > 0;

			UpdateExportCommandState();
		}

		/// <summary>
		/// Export all needs at least one row and export selected needs checked rows; both are
		/// disabled while the presenter is busy.
		/// </summary>
		private void UpdateExportCommandState() {
			btExportToCsv.Enabled = !scPresenter.IsBusy && scPresenter.HasAnyItems;
			pbtExportAll.Enabled = btExportToCsv.Enabled;
			pbtExportSelected.Enabled = !scPresenter.IsBusy && scPresenter.HasCheckedItems;
		}

		/// <summary>
		/// Minus marks an expanded section and Plus a collapsed one. A grid is visible only when
		/// expanded and when its source has rows. When the action section is expanded but empty,
		/// the "no fragmented indexes" label takes a row instead.
		/// </summary>
		private void ShowHideGrid(GridControl gridControl, bool visibleState) {
			tlpGrids.SuspendLayout();

			try {
				gridControlArrows[gridControl].Kind = visibleState
					? ButtonPredefines.Minus
					: ButtonPredefines.Plus;

				gridControl.Visible = visibleState && gridControl.MainView.DataController.ListSourceRowCount > 0;

				bool isNoFragmentedIndexesFound = !gcAction.Visible && gridControlArrows[gcAction].Kind == ButtonPredefines.Minus;

				// Splits 100 percent evenly among the visible grids plus the label. For example,
				// an empty expanded action section with a visible no-action grid gives a divisor
				// of 2, so each gets 50. If nothing is visible, the float division yields infinity
				// without throwing, and every height is set to 0 anyway.
				float rowHeight = 100f / ((from grid in gridControlArrows.Keys where grid.Visible select grid).Count() + (isNoFragmentedIndexesFound ? 1 : 0));

				foreach (GridControl grid in gridControlArrows.Keys) {
					tlpGrids.RowStyles[tlpGrids.GetRow(grid)].Height = grid.Visible ? rowHeight : 0;
				}

				tlpGrids.RowStyles[tlpGrids.GetRow(lbNoFragmentedIndexesFound)].Height = isNoFragmentedIndexesFound ? rowHeight : 0;

				lbNoFragmentedIndexesFound.Visible = isNoFragmentedIndexesFound;
			} finally {
				// Best-fitting runs after layout resumes, so columns are fitted to the grid's new
				// size, and it runs even if resizing throws.
				tlpGrids.ResumeLayout();
				ExpandCollapseGrid(gridControl);
			}
		}

		private void PaintView(FixState newState) {
			AllowTabChanging = true;
			try {
				// Refresh keeps the current page and overlay. Every other state picks the page
				// from availability and closes any overlay, so RefreshLong closes an existing
				// overlay before its case opens a new one.
				if (newState != FixState.Refresh) {
					if (IsConnectionAvailable && IsDatabaseAvailable) {
						tcMain.SelectedTabPage = tpGrids;
						WaitOverlayControl.Close(ref waitOverlayControlHandle);
					} else {
						tcMain.SelectedTabPage = tpNoConnection;
					}
				}
				// The header, including the connection and database pickers, can be used only in
				// Pending.
				tlpHeader.Enabled = newState == FixState.Pending;
				gcAction.Enabled = newState != FixState.Fix;
				btRefresh.Enabled = IsConnectionAvailable && IsDatabaseAvailable && newState != FixState.Fix;
				// With no action rows, the check box switches to a user-defined style with a blank
				// 3×3 unchecked picture, so no check glyph is drawn.
				chkIncludeAllAction.Properties.CheckStyle = scPresenter.ActionRowCount > 0
					? CheckStyles.Standard
					: CheckStyles.UserDefined;
				chkIncludeAllAction.Properties.PictureUnchecked = new Bitmap(3, 3);
				// The timer is stopped on every transition, so it ticks at most once per Refresh:
				// the RefreshLong transition it triggers stops it.
				timer.Stop();

				// Each paint restores the Fix look of the button; the Fix case below overrides it
				// with Stop.
				btFix.Text = SqlIndexManagerRes.IndexManagerView_btFix_Text;
				btFix.ToolTip = SqlIndexManagerRes.IndexManagerView_btFix_ToolTip;
				btFix.Image = ServiceManager.Images.GetImage(70);

				// Script and export are enabled only in Pending. There, UpdateIncludeAllAction and
				// UpdateIndicators refine them by the current counts.
				btScriptChanges.Enabled = btExportToCsv.Enabled = (newState == FixState.Pending);

				switch (newState) {
					case FixState.Pending:
						UpdateIncludeAllAction();
						ShowHideGrid(gcAction, true);
						ShowHideGrid(gcNoAction, false);
						ExpandCollapseGrid();
						fcSearch.UpdateFilter();
						// viewState still holds the previous state here, so this branch runs only
						// when a fix has just ended. It re-reads check states from the data and
						// repaints the grid.
						if (viewState == FixState.Fix) {
							gvAction.UpdateAllCheckStates();
							gcAction.Refresh();
						}
						break;
					case FixState.Refresh:
						// The timer starts before the refresh call, so if the view is still in
						// Refresh when the 400 ms tick arrives, the overlay is shown.
						timer.Start();
						scPresenter.Refresh();
						break;
					case FixState.RefreshLong:
						waitOverlayControlHandle = WaitOverlayControl.Show(tcMain, 0);
						break;
					case FixState.Fix:
						btFix.Text = GlossaryRes.Stop;
						btFix.ToolTip = SqlIndexManagerSR.IndexManagerView_btStop_ToolTip;
						btFix.Image = ServiceManager.Images.GetImage(20);
						scPresenter.FixCheckedItems();
						break;
					case FixState.Loading:
						break;
					default:
						throw new NotImplementedException(newState.ToString());
				}
				// Recorded only after the switch completes; an unknown state throws before this
				// line.
				viewState = newState;
			}
			finally {
				// Tab switching is blocked again even if a step above threw.
				AllowTabChanging = false;
			}
		}

		private void OnDatabaseChanged(IConnectionContext connectionSite) {
			onDatabaseChanged?.Invoke(this, connectionSite);
		}

		/// <summary>
		/// Plus means collapsed, so a click expands the section; Minus collapses it.
		/// </summary>
		private void btExpandCollapseNoAction_Click(object sender, EventArgs e) {
			ShowHideGrid(gcNoAction, btExpandCollapseNoAction.Kind == ButtonPredefines.Plus);
		}

		private void btExpandCollapseAction_Click(object sender, EventArgs e) {
			ShowHideGrid(gcAction, btExpandCollapseAction.Kind == ButtonPredefines.Plus);
		}

		/// <summary>
		/// Ignored while the presenter is busy or while a connection or database is missing.
		/// </summary>
		private void btRefresh_Click(object sender, EventArgs e) {
			if (scPresenter.IsBusy) {
				return;
			}
			if (IsConnectionAvailable && IsDatabaseAvailable) {
				PaintView(FixState.Refresh);
			}
		}

		/// <summary>
		/// The same button starts a fix in Pending and cancels it during Fix; in any other state a
		/// click does nothing.
		/// </summary>
		private void btFix_Click(object sender, EventArgs e) {
			switch (viewState) {
				case FixState.Pending:
					PaintView(FixState.Fix);
					break;
				case FixState.Fix:
					scPresenter.CancelRefresh();
					break;
			}
		}

		private void btScriptChanges_Click(object sender, EventArgs e) {
			scPresenter.OpenScriptInEditor();
		}

		private void pbtScriptToQuery_ItemClick(object sender, ItemClickEventArgs e) {
			scPresenter.OpenScriptInEditor();
		}

		private void pbtScriptToClipboard_ItemClick(object sender, ItemClickEventArgs e) {
			scPresenter.CopyScriptToClipboard();
		}

		private void btExportToCsv_Click(object sender, EventArgs e) {
			scPresenter.ExportAll();
		}

		private void pbtExportAll_ItemClick(object sender, ItemClickEventArgs e) {
			scPresenter.ExportAll();
		}

		private void pbtExportSelected_ItemClick(object sender, ItemClickEventArgs e) {
			scPresenter.ExportChecked();
		}

		private void btOptions_Click(object sender, EventArgs e) {
			scPresenter.ShowSettingsDialog();
		}

		/// <summary>
		/// The handler detached in BeforeGroupCheckToggle is reattached here, and the counts are
		/// recomputed once for the whole group instead of once per row.
		/// </summary>
		private void gvAction_GroupCheckToggled(object sender, GroupCheckToggledEventArgs e) {
			gvAction.CheckChanged += OnCheckChanged;
			UpdateIncludeAllAction();
		}

		private void gvAction_BeforeGroupCheckToggle(object sender, GroupCheckToggledEventArgs e) {
			gvAction.CheckChanged -= OnCheckChanged;
		}

		private void OnCheckChanged(object sender, CheckChangedEventArgs e) {
			UpdateIncludeAllAction();
		}

		/// <summary>
		/// An Indeterminate state set by code is ignored. Otherwise all rows are checked or
		/// unchecked inside a single BeginUpdate/EndUpdate batch.
		/// </summary>
		private void chkIncludeAllAction_CheckStateChanged(object sender, EventArgs e) {
			if (chkIncludeAllAction.CheckState == CheckState.Indeterminate) {
				return;
			}
			gvAction.BeginUpdate();
			try {
				scPresenter.SetAllChecked(chkIncludeAllAction.Checked);
			} finally {
				gvAction.EndUpdate();
			}
			UpdateIndicators();
		}

		/// <summary>
		/// The total is every row from the presenter, and the filtered count is what both views
		/// still show. For example, 5 action and 7 no-action rows filtered down to 2 and 3 report 5
		/// of 12.
		/// </summary>
		private void FilterEditorApplyFilter(object sender, ApplyFilterEventArgs e) {
			e.TotalCount = scPresenter.ActionRowCount + scPresenter.NoActionRowCount;
			gvAction.FindFilterText = gvNoAction.FindFilterText = e.FilterValue;
			e.FilteredCount = gvAction.DataRowCount + gvNoAction.DataRowCount;

			UpdateExportCommandState();
		}

		/// <summary>
		/// A tick is expected only during Refresh, where it promotes the view to RefreshLong so the
		/// wait overlay appears.
		/// </summary>
		private void timer_Tick(object sender, EventArgs e) {
			if (viewState == FixState.Refresh) {
				PaintView(FixState.RefreshLong);
				return;
			}
			throw new NotImplementedException(viewState.ToString());
		}

		/// <summary>
		/// Blocks any change to the include-all check box while a fix runs.
		/// </summary>
		private void chkIncludeAllAction_EditValueChanging(object sender, ChangingEventArgs e) {
			e.Cancel = viewState == FixState.Fix;
		}

		/// <summary>
		/// Gives a tooltip only on Result cells of data rows whose value casts to
		/// OperationStatus.Exception. The text is the message of the exception stored in the hidden
		/// Exception column of that row.
		/// </summary>
		private void tipControllerMain_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e) {
			var grid = e.SelectedControl as GridControl;
			if (grid == null) {
				return;
			}
			var hitInfo = grid.MainView.CalcHitInfo(e.ControlMousePosition) as GridHitInfo;
			if (hitInfo == null || !hitInfo.IsValid || !hitInfo.InRowCell || !hitInfo.InDataRow || hitInfo.Column.FieldName != "Result") {
				return;
			}
			if ((OperationStatus)hitInfo.View.GetRowCellValue(hitInfo.RowHandle, hitInfo.Column) != OperationStatus.Exception) {
				return;
			}
			var dataRow = (grid.MainView as GridView).GetDataRow(hitInfo.RowHandle);
			var exception = (Exception)dataRow["Exception"];
			if (exception == null) {
				return;
			}
			e.Info = new ToolTipControlInfo(dataRow, exception.Message, GlossaryRes.Error, ToolTipIconType.Error);
		}

		/// <summary>
		/// Both combos share tipControllerCombo. Their full text is shown as a tooltip only when
		/// the combo is narrower than its best width.
		/// </summary>
		private void cbDatabase_tipControllerMain_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e) {
			var comboBoxEdit = e.SelectedControl as ComboBoxEdit;
			if (comboBoxEdit == null || comboBoxEdit.Width >= comboBoxEdit.CalcBestSize().Width) {
				return;
			}
			e.Info = new ToolTipControlInfo(sender, comboBoxEdit.Text);
		}

		/// <summary>
		/// The presenter is initialized before subscribers are notified. Search text and column
		/// filters are cleared so that old filters do not carry over to the new database.
		/// </summary>
		private void SetStore(IConnectionContext connectionSite) {
			scPresenter.Initialize(connectionSite, GetErrorProvider());
			fcSearch.Text = string.Empty;
			gvAction.ClearColumnsFilter();
			OnDatabaseChanged(connectionSite);
		}

		/// <summary>
		/// Builds a selection from the current connection and database text; the last two arguments
		/// are passed as null.
		/// </summary>
		private void OnRefresh() {
			SetStore(new DatabaseSelection(cbDatabase.ConnectionSupport, cbDatabase.Text, null, null));
		}

		/// <summary>
		/// Handles the database combo's EditValueChanged. It acts only in Pending and only with a
		/// database chosen, so combo changes made during Loading never start an analysis.
		/// </summary>
		private void OnRefresh(object sender, EventArgs e) {
			if (viewState != FixState.Pending || !IsDatabaseAvailable) {
				return;
			}
			OnRefresh();
			PaintView(FixState.Refresh);
		}

		/// <summary>
		/// The Loading guard keeps this handler from re-entering while it runs. It clears rows,
		/// points the database combo at the new connection or disables it, and clears the database,
		/// so SetStore then receives an empty database name.
		/// </summary>
		private void cbConnection_EditValueChanged(object sender, EventArgs e) {
			if (viewState == FixState.Loading) {
				return;
			}
			PaintView(FixState.Loading);
			try {
				scPresenter.ClearRows();
				if (cbConnection.EditValue != null) {
					cbDatabase.ConnectionSupport = (IDataConnectionSupport)cbConnection.EditValue;
					cbDatabase.Enabled = true;
				} else {
					cbDatabase.ConnectionSupport = null;
					cbDatabase.Enabled = false;
				}
				cbDatabase.EditValue = null;
				OnRefresh();
			} finally {
				PaintView(FixState.Pending);
			}
		}

		/// <summary>
		/// Only the Checked column can be edited; an editor on any other focused column is
		/// cancelled.
		/// </summary>
		private void gvAction_ShowingEditor(object sender, CancelEventArgs e) {
			e.Cancel = gvAction.FocusedColumn.FieldName != "Checked";
		}

		private void gc_SizeChanged(object sender, EventArgs e) {
			ExpandCollapseGrid((GridControl)sender);
		}

		/// <summary>
		/// Picks the icon from the row's ParentType value. Rows that are not data rows keep their
		/// default image.
		/// </summary>
		private void riParentName_IconSelection(object sender, IconSelectionEventArgs e) {
				var viewInfo = e.ViewInfo.Tag as GridCellInfo;
				if (viewInfo != null && viewInfo.Column.View.IsDataRow(viewInfo.RowHandle)) {
					var objectType = Convert.ToString(viewInfo.Column.View.GetRowCellValue(viewInfo.RowHandle, "ParentType"));
					e.ImageIndex = ServiceManager.Images.GetImageIndex(SytaTorUtils.GetImageByType(objectType), SkinColors.White);
				}
		}

		/// <summary>
		/// Recomputes the counts and the include-all state whenever a Checked cell changes.
		/// </summary>
		private void cellValueChanged(object sender, CellValueChangedEventArgs e) {
			if (e.Column.FieldName == "Checked") {
				UpdateIncludeAllAction();
			}
		}

		/// <summary>
		/// Cancels any page change that does not come from PaintView.
		/// </summary>
		private void tcMain_SelectedPageChanging(object sender, TabPageChangingEventArgs e) {
			if (AllowTabChanging) {
				return;
			}
			e.Cancel = true;
		}

		/// <summary>
		/// Opens a web page in a new browser window.
		/// </summary>
		private void pbLogo_Click(object sender, EventArgs e) {
			MiscUtils.OpenLinkNewWindow("https://www.vendor.example", "Logo");
		}

		/// <summary>
		/// Commits the check editor's value at once so the grid data and counts follow the click.
		/// </summary>
		private void OnCheckEditValueChanged(object sender, EventArgs e) {
			gvAction.PostEditor();
		}

		/// <summary>
		/// The sender is cast to the style service, which is what raised the event.
		/// </summary>
		private void OnUserStyleChanged(object sender, EventArgs e) {
			SetStyle((IVisualStyleService)sender);
		}

		/// <summary>
		/// Re-announces the current selection to subscribers without reinitializing the presenter.
		/// </summary>
		private void OnDefaultConnectionChanged(object sender, EventArgs e) {
			OnDatabaseChanged(new DatabaseSelection(cbDatabase.ConnectionSupport, cbDatabase.Text, null, null));
		}

		#endregion Private Methods

		#region Command Target

		/// <summary>
		/// Context name used to look up keyboard shortcuts for this view.
		/// </summary>
		public string ShortcutContext => "IndexManager";

		/// <summary>
		/// Handles only Refresh, which is enabled when the presenter is idle and both combos have
		/// text. Other commands return Unhandled so that other targets can process them.
		/// </summary>
		public CommandStatus UpdateCommand(ICommand command, object parameter) {
			if (command.Name == "Refresh") {
				command.Enabled = !scPresenter.IsBusy && IsConnectionAvailable && IsDatabaseAvailable;
				return CommandStatus.Handled;
			}
			return CommandStatus.Unhandled;
		}

		/// <summary>
		/// Returns Handled for Refresh even when it does nothing, so the command is not passed on
		/// to other targets.
		/// </summary>
		public CommandStatus InvokeCommand(ICommand command, object parameter) {
			if (command.Name == "Refresh") {
				if (!scPresenter.IsBusy && IsDatabaseAvailable && IsConnectionAvailable) {
					PaintView(FixState.Refresh);
				}
				return CommandStatus.Handled;
			}
			return CommandStatus.Unhandled;
		}
		#endregion Command Target

		#region Events

		/// <summary>
		/// Delegate.Combine appends the handler, so a handler added twice is invoked twice.
		/// Delegate.Remove removes only its last occurrence.
		/// </summary>
		public void AddConnectionChanged(Action<object, IConnectionContext> value) {
			onDatabaseChanged = (Action<object, IConnectionContext>)Delegate.Combine(onDatabaseChanged, value);
		}

		public void RemoveConnectionChanged(Action<object, IConnectionContext> value) {
			onDatabaseChanged = (Action<object, IConnectionContext>)Delegate.Remove(onDatabaseChanged, value);
		}

		#endregion Events

		#region Component Designer generated code

		/// <summary>
		/// Lays out tlpGrids in five rows: the action header, the action grid at 40 percent, the
		/// empty-result label at 20 percent, the no-action header and the no-action grid at 40
		/// percent. ShowHideGrid later rewrites these percentages. It also wires every event
		/// handler and sets the timer interval to 400 ms.
		/// </summary>
		private void InitializeComponent() {
			components = new Container();
			gcNoAction = new CustomGridControl();
			gvNoAction = new CustomGridView();
			tlpNoAction = new TableLayoutPanel();
			btExpandCollapseNoAction = new TransparentButton();
			pnNoActionColor = new Panel();
			lbNoActionRequired = new LabelControl();
			tlpAction = new TableLayoutPanel();
			pnActionColor = new Panel();
			btExpandCollapseAction = new TransparentButton();
			chkIncludeAllAction = new CheckEdit();
			btFix = new SimpleButton();
			btExportToCsv = new DropDownButton();
			cpExportToCsv = new DPopupMenu(components);
			btScriptChanges = new DropDownButton();
			cpScriptChanges = new DPopupMenu(components);
			pbtScriptToQuery = new DBarButtonItem();
			pbtScriptToClipboard = new DBarButtonItem();
			pbtExportAll = new DBarButtonItem();
			pbtExportSelected = new DBarButtonItem();
			barManager = new BitmapBarManager(components);
			barDockControlTop = new BarDockControl();
			gcAction = new CustomGridControl();
			gvAction = new CheckColumnGridView();
			riActionType = new RepositoryItemImageComboBox();
			tipControllerMain = new DToolTipController(components);
			riParentName = new RepositoryItemImageTextEdit();
			btRefresh = new SimpleButton();
			btOptions = new SimpleButton();
			fcSearch = new FilterEdit();
			btCancel = new SimpleButton();
			riResult = new RepositoryItemImageComboBox();
			timer = new System.Windows.Forms.Timer(components);
			tlpHeader = new TableLayoutPanel();
			cbDatabase = new DatabaseComboBox();
			tipControllerCombo = new DToolTipController(components);
			cbConnection = new ConnectionComboBox();
			pbLogo = new PictureBox();
			tcMain = new XtraTabControl();
			tpGrids = new XtraTabPage();
			tlpGrids = new TableLayoutPanel();
			lbNoFragmentedIndexesFound = new LabelControl();
			tpNoConnection = new XtraTabPage();
			lbSelectConnectionAndDatabase = new LabelControl();
			((ISupportInitialize)gcNoAction).BeginInit();
			((ISupportInitialize)gvNoAction).BeginInit();
			tlpNoAction.SuspendLayout();
			tlpAction.SuspendLayout();
			((ISupportInitialize)chkIncludeAllAction.Properties).BeginInit();
			((ISupportInitialize)cpScriptChanges).BeginInit();
			((ISupportInitialize)barManager).BeginInit();
			((ISupportInitialize)gcAction).BeginInit();
			((ISupportInitialize)gvAction).BeginInit();
			((ISupportInitialize)riActionType).BeginInit();
			((ISupportInitialize)riParentName).BeginInit();
			((ISupportInitialize)riResult).BeginInit();
			tlpHeader.SuspendLayout();
			((ISupportInitialize)cbDatabase.Properties).BeginInit();
			((ISupportInitialize)cbConnection.Properties).BeginInit();
			((ISupportInitialize)pbLogo).BeginInit();
			((ISupportInitialize)tcMain).BeginInit();
			tcMain.SuspendLayout();
			tpGrids.SuspendLayout();
			tlpGrids.SuspendLayout();
			tpNoConnection.SuspendLayout();
			SuspendLayout();
			// 
			// gcNoAction
			// 
			gcNoAction.Dock = DockStyle.Fill;
			gcNoAction.Location = new Point(0, 378);
			gcNoAction.MainView = gvNoAction;
			gcNoAction.Margin = new Padding(0);
			gcNoAction.Name = "gcNoAction";
			gcNoAction.Size = new Size(802, 202);
			gcNoAction.TabIndex = 11;
			gcNoAction.ViewCollection.AddRange(new BaseView[] { gvNoAction });
			gcNoAction.SizeChanged += gc_SizeChanged;
			// 
			// gvNoAction
			// 
			gvNoAction.FocusRectStyle = DrawFocusRectStyle.None;
			gvNoAction.GridControl = gcNoAction;
			gvNoAction.Name = "gvNoAction";
			gvNoAction.Helper.Enabled = false;
			gvNoAction.OptionsFind.AllowFindPanel = true;
			gvNoAction.OptionsMenu.ShowAutoFilterRowItem = true;
			gvNoAction.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
			gvNoAction.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;
			gvNoAction.OptionsBehavior.Editable = false;
			gvNoAction.OptionsNavigation.UseTabKey = false;
			gvNoAction.OptionsSelection.EnableAppearanceFocusedCell = false;
			gvNoAction.OptionsView.ColumnAutoWidth = false;
			gvNoAction.OptionsView.ShowGroupPanel = false;
			gvNoAction.OptionsView.ShowIndicator = false;
			// 
			// tlpNoAction
			// 
			tlpNoAction.AutoSize = true;
			tlpNoAction.ColumnCount = 3;
			tlpNoAction.ColumnStyles.Add(new ColumnStyle());
			tlpNoAction.ColumnStyles.Add(new ColumnStyle());
			tlpNoAction.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			tlpNoAction.Controls.Add(btExpandCollapseNoAction, 1, 0);
			tlpNoAction.Controls.Add(pnNoActionColor, 0, 0);
			tlpNoAction.Controls.Add(lbNoActionRequired, 2, 0);
			tlpNoAction.Dock = DockStyle.Top;
			tlpNoAction.Location = new Point(0, 339);
			tlpNoAction.Margin = new Padding(0);
			tlpNoAction.Name = "tlpNoAction";
			tlpNoAction.RowCount = 1;
			tlpNoAction.RowStyles.Add(new RowStyle());
			tlpNoAction.RowStyles.Add(new RowStyle(SizeType.Absolute, 39f));
			tlpNoAction.Size = new Size(802, 39);
			tlpNoAction.TabIndex = 1;
			// 
			// btExpandCollapseNoAction
			// 
			btExpandCollapseNoAction.AllowFocus = false;
			btExpandCollapseNoAction.ButtonType = CalcButtonType.None;
			btExpandCollapseNoAction.ImageOptions.Location = ImageLocation.MiddleCenter;
			btExpandCollapseNoAction.Kind = ButtonPredefines.Minus;
			btExpandCollapseNoAction.Location = new Point(18, 12);
			btExpandCollapseNoAction.Margin = new Padding(8, 12, 0, 0);
			btExpandCollapseNoAction.Name = "btExpandCollapseNoAction";
			btExpandCollapseNoAction.Pushed = false;
			btExpandCollapseNoAction.Size = new Size(16, 16);
			btExpandCollapseNoAction.TabIndex = 9;
			btExpandCollapseNoAction.TabStop = false;
			btExpandCollapseNoAction.TextColor = Color.Empty;
			btExpandCollapseNoAction.Transparent = true;
			btExpandCollapseNoAction.Click += btExpandCollapseNoAction_Click;
			// 
			// pnNoActionColor
			// 
			pnNoActionColor.BackColor = Color.LimeGreen;
			pnNoActionColor.Dock = DockStyle.Left;
			pnNoActionColor.Location = new Point(0, 0);
			pnNoActionColor.Margin = new Padding(0);
			pnNoActionColor.Name = "pnNoActionColor";
			pnNoActionColor.Size = new Size(10, 39);
			pnNoActionColor.TabIndex = 0;
			// 
			// lbNoActionRequired
			// 
			lbNoActionRequired.AllowHtmlString = true;
			lbNoActionRequired.AutoSizeMode = LabelAutoSizeMode.None;
			lbNoActionRequired.Dock = DockStyle.Fill;
			lbNoActionRequired.Location = new Point(42, 8);
			lbNoActionRequired.Margin = new Padding(8, 8, 0, 8);
			lbNoActionRequired.Name = "lbNoActionRequired";
			lbNoActionRequired.Appearance.Font = new Font("Tahoma", 11.25f);
			lbNoActionRequired.Appearance.Options.UseFont = true;
			lbNoActionRequired.Size = new Size(760, 23);
			lbNoActionRequired.TabIndex = 10;
			lbNoActionRequired.Text = "No action required (<b>{0}</b> of <b>{1}</b>)";
			// 
			// tlpAction
			// 
			tlpAction.AutoSize = true;
			tlpAction.ColumnCount = 6;
			tlpAction.ColumnStyles.Add(new ColumnStyle());
			tlpAction.ColumnStyles.Add(new ColumnStyle());
			tlpAction.ColumnStyles.Add(new ColumnStyle());
			tlpAction.ColumnStyles.Add(new ColumnStyle());
			tlpAction.ColumnStyles.Add(new ColumnStyle());
			tlpAction.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			tlpAction.Controls.Add(pnActionColor, 0, 0);
			tlpAction.Controls.Add(btExpandCollapseAction, 1, 0);
			tlpAction.Controls.Add(chkIncludeAllAction, 2, 0);
			tlpAction.Controls.Add(btFix, 3, 0);
			tlpAction.Controls.Add(btExportToCsv, 5, 0);
			tlpAction.Controls.Add(btScriptChanges, 4, 0);
			tlpAction.Dock = DockStyle.Top;
			tlpAction.Location = new Point(0, 0);
			tlpAction.Margin = new Padding(0);
			tlpAction.Name = "tlpAction";
			tlpAction.RowCount = 1;
			tlpAction.RowStyles.Add(new RowStyle());
			tlpAction.Size = new Size(802, 39);
			tlpAction.TabIndex = 0;
			// 
			// pnActionColor
			// 
			pnActionColor.BackColor = Color.Tomato;
			pnActionColor.Dock = DockStyle.Left;
			pnActionColor.Location = new Point(0, 0);
			pnActionColor.Margin = new Padding(0);
			pnActionColor.Name = "pnActionColor";
			pnActionColor.Size = new Size(10, 39);
			pnActionColor.TabIndex = 0;
			// 
			// btExpandCollapseAction
			// 
			btExpandCollapseAction.AllowFocus = false;
			btExpandCollapseAction.ButtonType = CalcButtonType.None;
			btExpandCollapseAction.ImageOptions.Location = ImageLocation.MiddleCenter;
			btExpandCollapseAction.Kind = ButtonPredefines.Minus;
			btExpandCollapseAction.Location = new Point(18, 12);
			btExpandCollapseAction.Margin = new Padding(8, 12, 0, 0);
			btExpandCollapseAction.Name = "btExpandCollapseAction";
			btExpandCollapseAction.Pushed = false;
			btExpandCollapseAction.Size = new Size(16, 16);
			btExpandCollapseAction.TabIndex = 3;
			btExpandCollapseAction.TabStop = false;
			btExpandCollapseAction.TextColor = Color.Empty;
			btExpandCollapseAction.Transparent = true;
			btExpandCollapseAction.Click += btExpandCollapseAction_Click;
			// 
			// chkIncludeAllAction
			// 
			chkIncludeAllAction.Location = new Point(34, 9);
			chkIncludeAllAction.Margin = new Padding(0, 9, 0, 0);
			chkIncludeAllAction.Name = "chkIncludeAllAction";
			chkIncludeAllAction.Properties.AllowGrayed = true;
			chkIncludeAllAction.Properties.AllowHtmlDraw = DefaultBoolean.True;
			chkIncludeAllAction.Properties.Appearance.Font = new Font("Tahoma", 11.25f);
			chkIncludeAllAction.Properties.Appearance.Options.UseFont = true;
			chkIncludeAllAction.Properties.AutoWidth = true;
			chkIncludeAllAction.Properties.Caption = "&Action required (<b>{0}</b> of <b>{1}</b>)";
			chkIncludeAllAction.Size = new Size(214, 22);
			chkIncludeAllAction.TabIndex = 4;
			chkIncludeAllAction.CheckStateChanged += chkIncludeAllAction_CheckStateChanged;
			chkIncludeAllAction.EditValueChanging += chkIncludeAllAction_EditValueChanging;
			// 
			// btFix
			// 
			btFix.Location = new Point(256, 8);
			btFix.Margin = new Padding(8, 8, 0, 8);
			btFix.Name = "btFix";
			btFix.Size = new Size(75, 23);
			btFix.TabIndex = 5;
			btFix.Text = "&Fix";
			btFix.ToolTip = "Fix fragmentation for selected indexes";
			btFix.Click += btFix_Click;
			// 
			// btExportToCsv
			// 
			btExportToCsv.Location = new Point(482, 8);
			btExportToCsv.Margin = new Padding(8);
			btExportToCsv.DropDownControl = cpExportToCsv;
			btExportToCsv.Name = "btExportToCsv";
			btExportToCsv.Size = new Size(92, 23);
			btExportToCsv.TabIndex = 7;
			btExportToCsv.Text = "&Export to CSV...";
			btExportToCsv.ToolTip = "Export results of index fragmentation analysis to CSV file";
			btExportToCsv.Click += btExportToCsv_Click;
			// 
			// btScriptChanges
			// 
			btScriptChanges.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			btScriptChanges.DropDownControl = cpScriptChanges;
			btScriptChanges.Location = new Point(339, 8);
			btScriptChanges.Margin = new Padding(8, 8, 0, 8);
			btScriptChanges.Name = "btScriptChanges";
			btScriptChanges.Size = new Size(135, 23);
			btScriptChanges.TabIndex = 6;
			btScriptChanges.ToolTip = "Generate fix script for fragmented indexes";
			btScriptChanges.Click += btScriptChanges_Click;
			// 
			// cpScriptChanges
			// 
			cpScriptChanges.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
				new LinkPersistInfo(pbtScriptToQuery),
				new LinkPersistInfo(pbtScriptToClipboard)});
			cpScriptChanges.Manager = barManager;
			cpScriptChanges.Name = "cpScriptChanges";
			// 
			// cpExportToCsv
			// 
			cpExportToCsv.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
				new LinkPersistInfo(pbtExportAll),
				new LinkPersistInfo(pbtExportSelected)});
			cpExportToCsv.Manager = barManager;
			cpExportToCsv.Name = "cpExportToCsv";
			// 
			// pbtScriptToQuery
			// 
			pbtScriptToQuery.Id = 0;
			pbtScriptToQuery.Name = "pbtScriptToQuery";
			pbtScriptToQuery.ItemClick += pbtScriptToQuery_ItemClick;
			// 
			// pbtScriptToClipboard
			// 
			pbtScriptToClipboard.Id = 1;
			pbtScriptToClipboard.Name = "pbtScriptToClipboard";
			pbtScriptToClipboard.ItemClick += pbtScriptToClipboard_ItemClick;
			// 
			// pbtExportAll
			// 
			pbtExportAll.Id = 0;
			pbtExportAll.Name = "pbtExportAll";
			pbtExportAll.ItemClick += pbtExportAll_ItemClick;
			// 
			// pbtExportSelected
			// 
			pbtExportSelected.Id = 1;
			pbtExportSelected.Name = "pbtExportSelected";
			pbtExportSelected.ItemClick += pbtExportSelected_ItemClick;
			// 
			// barManager
			// 
			barManager.DockControls.Add(barDockControlTop);
			barManager.Form = this;
			barManager.Items.AddRange(new BarItem[] {
				pbtScriptToQuery,
				pbtScriptToClipboard,
				pbtExportAll,
				pbtExportSelected});
			barManager.MaxItemId = 2;
			// 
			// barDockControlTop
			// 
			barDockControlTop.CausesValidation = false;
			barDockControlTop.Dock = DockStyle.Top;
			barDockControlTop.Location = new Point(0, 0);
			barDockControlTop.Manager = barManager;
			barDockControlTop.Size = new Size(802, 0);
			// 
			// gcAction
			// 
			gcAction.CurrentPageOffset = 0;
			gcAction.Dock = DockStyle.Fill;
			gcAction.EditImmediatelly = false;
			gcAction.Location = new Point(0, 39);
			gcAction.MainView = gvAction;
			gcAction.Margin = new Padding(0);
			gcAction.Name = "gcAction";
			gcAction.PopupMenu = null;
			gcAction.RepositoryItems.AddRange(new RepositoryItem[] { riActionType });
			gcAction.Size = new Size(802, 200);
			gcAction.TabIndex = 8;
			gcAction.ToolTipController = tipControllerMain;
			gcAction.UseDisabledStatePainter = false;
			gcAction.ViewCollection.AddRange(new BaseView[] { gvAction });
			gcAction.SizeChanged += gc_SizeChanged;
			// 
			// gvAction
			// 
			gvAction.AllowEditorNullInput = false;
			gvAction.AllowReorderingDuringCustomization = false;
			gvAction.AlwaysShowHint = true;
			gvAction.BestFitMaxColumnsCount = 0;
			gvAction.BestFitMaxRowCount = -1;
			gvAction.BorderStyle = BorderStyles.NoBorder;
			gvAction.CustomizationHelpKeyword = "Devart.Shell.VisibleColumns";
			gvAction.DoubleClickSupressesClick = false;
			gvAction.FocusRectStyle = DrawFocusRectStyle.None;
			gvAction.GridControl = gcAction;
			gvAction.KeepSelection = false;
			gvAction.Name = "gvAction";
			gvAction.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
			gvAction.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;
			gvAction.Helper.Enabled = false;
			gvAction.OptionsFind.AllowFindPanel = true;
			gvAction.OptionsMenu.ShowAutoFilterRowItem = true;
			gvAction.OptionsSelection.EnableAppearanceFocusedCell = false;
			gvAction.OptionsSelection.UseIndicatorForSelection = false;
			gvAction.OptionsView.ColumnAutoWidth = false;
			gvAction.OptionsView.ShowGroupPanel = false;
			gvAction.OptionsView.ShowIndicator = false;
			gvAction.OptionsView.WaitAnimationOptions = WaitAnimationOptions.Panel;
			gvAction.SimulateMultiCheck = true;
			gvAction.UseGdiPlusPainter = false;
			gvAction.CheckChanged += OnCheckChanged;
			gvAction.BeforeGroupCheckToggle += gvAction_BeforeGroupCheckToggle;
			gvAction.GroupCheckToggled += gvAction_GroupCheckToggled;
			gvAction.ShowingEditor += gvAction_ShowingEditor;
			gvAction.CellValueChanged += cellValueChanged;
			// 
			// riActionType
			// 
			riActionType.AutoHeight = false;
			riActionType.Name = "riActionType";
			// 
			// tipControllerMain
			// 
			tipControllerMain.GetActiveObjectInfo += tipControllerMain_GetActiveObjectInfo;
			// 
			// riParentName
			// 
			riParentName.ImageList = null;
			riParentName.Name = "riParentName";
			riParentName.IconSelection += riParentName_IconSelection;
			// 
			// btRefresh
			// 
			btRefresh.Anchor = AnchorStyles.Left;
			btRefresh.ImageOptions.Location = ImageLocation.MiddleCenter;
			btRefresh.Location = new Point(156, 9);
			btRefresh.Margin = new Padding(8, 0, 0, 0);
			btRefresh.Name = "btRefresh";
			btRefresh.Size = new Size(75, 23);
			btRefresh.TabIndex = 1;
			btRefresh.Text = "&Reanalyze";
			btRefresh.ToolTip = "Reanalyze indexes";
			btRefresh.Click += btRefresh_Click;
			// 
			// btOptions
			// 
			btOptions.Anchor = AnchorStyles.Left;
			btOptions.Location = new Point(239, 9);
			btOptions.Margin = new Padding(8, 0, 0, 0);
			btOptions.Name = "btOptions";
			btOptions.Size = new Size(75, 23);
			btOptions.TabIndex = 2;
			btOptions.Text = "&Options...";
			btOptions.ToolTip = "Set thresholds for fragmentation analysis";
			btOptions.Click += btOptions_Click;
			// 
			// fcSearch
			// 
			fcSearch.Anchor = AnchorStyles.Left;
			fcSearch.Location = new Point(8, 11);
			fcSearch.Margin = new Padding(8, 0, 0, 0);
			fcSearch.Name = "fcSearch";
			fcSearch.ShowCount = true;
			fcSearch.Size = new Size(140, 20);
			fcSearch.TabIndex = 0;
			fcSearch.ApplyFilter += FilterEditorApplyFilter;
			// 
			// riResult
			// 
			riResult.GlyphAlignment = HorzAlignment.Center;
			riResult.Name = "riResult";
			// 
			// timer
			// 
			timer.Interval = 400;
			timer.Tick += timer_Tick;
			// 
			// tlpHeader
			// 
			tlpHeader.AutoSize = true;
			tlpHeader.ColumnCount = 6;
			tlpHeader.ColumnStyles.Add(new ColumnStyle());
			tlpHeader.ColumnStyles.Add(new ColumnStyle());
			tlpHeader.ColumnStyles.Add(new ColumnStyle());
			tlpHeader.ColumnStyles.Add(new ColumnStyle());
			tlpHeader.ColumnStyles.Add(new ColumnStyle());
			tlpHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			tlpHeader.Controls.Add(fcSearch, 0, 0);
			tlpHeader.Controls.Add(btRefresh, 1, 0);
			tlpHeader.Controls.Add(btOptions, 2, 0);
			tlpHeader.Controls.Add(cbDatabase, 3, 0);
			tlpHeader.Controls.Add(cbConnection, 4, 0);
			tlpHeader.Controls.Add(pbLogo, 5, 0);
			tlpHeader.Dock = DockStyle.Top;
			tlpHeader.Location = new Point(0, 0);
			tlpHeader.Margin = new Padding(0);
			tlpHeader.Name = "tlpHeader";
			tlpHeader.Padding = new Padding(0, 8, 0, 8);
			tlpHeader.RowCount = 1;
			tlpHeader.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			tlpHeader.Size = new Size(802, 42);
			tlpHeader.TabIndex = 19;
			// 
			// cbDatabase
			// 
			cbDatabase.Anchor = AnchorStyles.Left;
			cbDatabase.CanBeEmpty = true;
			cbDatabase.Enabled = false;
			cbDatabase.ForceRefresh = true;
			cbDatabase.Initialized = false;
			cbDatabase.Location = new Point(322, 11);
			cbDatabase.Margin = new Padding(8, 1, 0, 0);
			cbDatabase.MenuManager = barManager;
			cbDatabase.Name = "cbDatabase";
			cbDatabase.ObjectsGetter = null;
			cbDatabase.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
			cbDatabase.Size = new Size(200, 20);
			cbDatabase.TabIndex = 3;
			cbDatabase.ToolTipController = tipControllerCombo;
			cbDatabase.EditValueChanged += OnRefresh;
			// 
			// tipControllerCombo
			// 
			tipControllerCombo.GetActiveObjectInfo += cbDatabase_tipControllerMain_GetActiveObjectInfo;
			// 
			// cbConnection
			// 
			cbConnection.Anchor = AnchorStyles.Left;
			cbConnection.CanBeEmpty = false;
			cbConnection.ForceRefresh = true;
			cbConnection.Initialized = false;
			cbConnection.Location = new Point(530, 11);
			cbConnection.Margin = new Padding(8, 1, 0, 0);
			cbConnection.MenuManager = barManager;
			cbConnection.Name = "cbConnection";
			cbConnection.ObjectsGetter = null;
			cbConnection.Provider = Guid.Empty;
			cbConnection.Size = new Size(200, 20);
			cbConnection.TabIndex = 4;
			cbConnection.ToolTipController = tipControllerCombo;
			cbConnection.EditValueChanged += cbConnection_EditValueChanged;
			// 
			// pbLogo
			// 
			pbLogo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			pbLogo.Location = new Point(774, 8);
			pbLogo.Margin = new Padding(4, 0, 8, 0);
			pbLogo.Name = "pbLogo";
			pbLogo.Size = new Size(20, 26);
			pbLogo.TabIndex = 5;
			pbLogo.Cursor = Cursors.Hand;
			pbLogo.TabStop = false;
			pbLogo.Click += pbLogo_Click;
			// 
			// tcMain
			// 
			tcMain.BorderStyle = BorderStyles.NoBorder;
			tcMain.BorderStylePage = BorderStyles.NoBorder;
			tcMain.Dock = DockStyle.Fill;
			tcMain.Location = new Point(0, 42);
			tcMain.Margin = new Padding(0);
			tcMain.Name = "tcMain";
			tcMain.PaintStyleName = "Standard";
			tcMain.SelectedTabPage = tpGrids;
			tcMain.ShowTabHeader = DefaultBoolean.False;
			tcMain.Size = new Size(802, 580);
			tcMain.TabIndex = 18;
			tcMain.TabPages.AddRange(new XtraTabPage[] {
				tpGrids,
				tpNoConnection});
			tcMain.SelectedPageChanging += tcMain_SelectedPageChanging;
			// 
			// tpGrids
			// 
			tpGrids.Controls.Add(tlpGrids);
			tpGrids.Margin = new Padding(0);
			tpGrids.Name = "tpGrids";
			tpGrids.Size = new Size(802, 580);
			// 
			// tlpGrids
			// 
			tlpGrids.ColumnCount = 1;
			tlpGrids.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			tlpGrids.Controls.Add(gcNoAction, 0, 4);
			tlpGrids.Controls.Add(lbNoFragmentedIndexesFound, 0, 2);
			tlpGrids.Controls.Add(tlpAction, 0, 0);
			tlpGrids.Controls.Add(tlpNoAction, 0, 3);
			tlpGrids.Controls.Add(gcAction, 0, 1);
			tlpGrids.Dock = DockStyle.Fill;
			tlpGrids.Location = new Point(0, 0);
			tlpGrids.Margin = new Padding(0);
			tlpGrids.Name = "tlpGrids";
			tlpGrids.RowCount = 5;
			tlpGrids.RowStyles.Add(new RowStyle());
			tlpGrids.RowStyles.Add(new RowStyle(SizeType.Percent, 40f));
			tlpGrids.RowStyles.Add(new RowStyle(SizeType.Percent, 20f));
			tlpGrids.RowStyles.Add(new RowStyle());
			tlpGrids.RowStyles.Add(new RowStyle(SizeType.Percent, 40f));
			tlpGrids.Size = new Size(802, 580);
			tlpGrids.TabIndex = 0;
			// 
			// lbNoFragmentedIndexesFound
			// 
			lbNoFragmentedIndexesFound.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
			lbNoFragmentedIndexesFound.Appearance.TextOptions.VAlignment = VertAlignment.Center;
			lbNoFragmentedIndexesFound.AutoSizeMode = LabelAutoSizeMode.None;
			lbNoFragmentedIndexesFound.Dock = DockStyle.Fill;
			lbNoFragmentedIndexesFound.Location = new Point(0, 239);
			lbNoFragmentedIndexesFound.Margin = new Padding(0);
			lbNoFragmentedIndexesFound.Name = "lbNoFragmentedIndexesFound";
			lbNoFragmentedIndexesFound.Size = new Size(802, 100);
			lbNoFragmentedIndexesFound.TabIndex = 11;
			lbNoFragmentedIndexesFound.Text = "No fragmented indexes found.";
			// 
			// tpNoConnection
			// 
			tpNoConnection.Controls.Add(lbSelectConnectionAndDatabase);
			tpNoConnection.Margin = new Padding(0);
			tpNoConnection.Name = "tpNoConnection";
			tpNoConnection.Size = new Size(677, 427);
			// 
			// lbSelectConnectionAndDatabase
			// 
			lbSelectConnectionAndDatabase.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
			lbSelectConnectionAndDatabase.Appearance.TextOptions.VAlignment = VertAlignment.Center;
			lbSelectConnectionAndDatabase.AutoSizeMode = LabelAutoSizeMode.None;
			lbSelectConnectionAndDatabase.Dock = DockStyle.Fill;
			lbSelectConnectionAndDatabase.Location = new Point(0, 0);
			lbSelectConnectionAndDatabase.Margin = new Padding(0);
			lbSelectConnectionAndDatabase.Name = "lbSelectConnectionAndDatabase";
			lbSelectConnectionAndDatabase.Size = new Size(677, 427);
			lbSelectConnectionAndDatabase.TabIndex = 12;
			lbSelectConnectionAndDatabase.Text = "Select a connection and a database.";
			// 
			// IndexManagerView
			// 
			AutoScaleDimensions = new SizeF(6f, 13f);
			Controls.Add(tcMain);
			Controls.Add(tlpHeader);
			Controls.Add(barDockControlTop);
			Name = "IndexManagerView";
			Size = new Size(802, 622);
			((ISupportInitialize)gcNoAction).EndInit();
			((ISupportInitialize)gvNoAction).EndInit();
			tlpNoAction.ResumeLayout(false);
			tlpNoAction.PerformLayout();
			tlpAction.ResumeLayout(false);
			tlpAction.PerformLayout();
			((ISupportInitialize)chkIncludeAllAction.Properties).EndInit();
			((ISupportInitialize)cpScriptChanges).EndInit();
			((ISupportInitialize)barManager).EndInit();
			((ISupportInitialize)gcAction).EndInit();
			((ISupportInitialize)gvAction).EndInit();
			((ISupportInitialize)riActionType).EndInit();
			((ISupportInitialize)riParentName).EndInit();
			((ISupportInitialize)riResult).EndInit();
			tlpHeader.ResumeLayout(false);
			((ISupportInitialize)cbDatabase.Properties).EndInit();
			((ISupportInitialize)cbConnection.Properties).EndInit();
			((ISupportInitialize)pbLogo).EndInit();
			((ISupportInitialize)tcMain).EndInit();
			tcMain.ResumeLayout(false);
			tpGrids.ResumeLayout(false);
			tlpGrids.ResumeLayout(false);
			tlpGrids.PerformLayout();
			tpNoConnection.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion Component Designer generated code

	}
}
