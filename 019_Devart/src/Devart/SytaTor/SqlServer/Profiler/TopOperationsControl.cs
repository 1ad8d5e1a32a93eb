/*
 * Lists the operations of a query plan statement in a sortable grid, with estimated counters and,
 * when present, actual counters for each row. ShowInfo turns the element's view model into a
 * DataTable through GetPropertyTable and binds it. Only when the element differs from the last one
 * shown does it rebuild columns, tooltips, sort and number formats. Each row keeps its source view
 * model in a hidden Model column, which the focused-row property, the tooltip handler and the cell
 * painter read back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Devart.SytaTor.QueryProfiler;
using Devart.Shell;
using Devart.Shell.Core.Interfaces.PropertyBrowser;
using static Devart.Shell.ServiceManager;
using Devart.Windows.Forms.Utils;
using DevExpress.Data;
using DevExpress.Utils;
using Devart.SytaTor.SqlServer.Profiler.Models;
using Devart.SytaTor.SqlServer.Profiler.Statistics.TreeView.Virtual;

namespace Devart.SytaTor.SqlServer.Profiler
{
	public class TopOperationsControl : ProfilerPropertiesControl, IPropertyBrowserItemsSource
	{
    private RepositoryItemImageComboBox objectRepositoryItemImageComboBox;
    private DToolTipController objectTooltipController;
    /// <summary>
    /// The element last passed to ShowInfo; comparing against it decides whether the grid layout
    /// must be rebuilt.
    /// </summary>
    private IQueryProfilerElement _element;
    /// <summary>
    /// Columns of the most recent table in creation order, refilled by each GetPropertyTable call;
    /// the cell painter reads entries 0 and 1.
    /// </summary>
    private readonly List<DataColumn> _dataTableColumns = new List<DataColumn>();

    public TopOperationsControl(QueryProfiler.SqlProfilerControl profilerControl)
      : base(profilerControl)
    {
      InitializeComponent();

      dgPropertiesView.Images = Images.ImageList;

      InitTooltips();
    }

    /// <summary>
    /// Returns the view model stored in the hidden Model cell of the focused row, or null when no
    /// data row is focused.
    /// </summary>
    public object SelectedObjects
    {
      get
      {
        DataRow row = dgPropertiesView.GetDataRow(dgPropertiesView.FocusedRowHandle);
        return row != null ? row["Model"] : null;
      }
    }

    /// <summary>
    /// Empty override: this control takes no action of its own when the visual style changes.
    /// </summary>
    protected override void OnVisualStyleChanged(IVisualStyleService visualService)
    {
    }

    public override void ShowInfo(ProfilerHistoryElement profilerResult, IQueryProfilerElement element, string headerText)
    {
      IsCompare = false;
      if (profilerResult == null)
        throw new ArgumentNullException("profilerResult");

      ProfilerResult = profilerResult;
      HeaderText = headerText;


      // Compared before _element is replaced, so showing the same element again only refreshes the
      // data source and keeps the current column sizes and sort.
      bool elementChanged = _element != element;
      _element = element;

      DataTable dt = GetPropertyTable(element);
      dgProperties.DataSource = dt;

      // A null table means the element's data was not a tree cell model; the grid is then bound to
      // null and gets no column setup.
      if (!elementChanged || dt == null)
        return;

      dgPropertiesView.BeginUpdate();
      dgPropertiesView.Columns.Clear();
      dgPropertiesView.PopulateColumns();
      dgPropertiesView.OptionsView.ShowColumnHeaders = true;
      // These lookups rely on the field names created in GetPropertyTable. Actual* columns exist
      // only for actual plans, which is why later formatting goes through SetOutput, which skips
      // missing columns.
      dgPropertiesView.Columns["EstCost"].ToolTip = MsSqlProfilerSR.EstimatedCost;
      dgPropertiesView.Columns["EstSubtreeCost"].ToolTip = MsSqlProfilerSR.EstimatedTotalSubtreeCost;
      dgPropertiesView.Columns["EstCPUCost"].ToolTip = MsSqlProfilerSR.EstimateCPUCost;
      dgPropertiesView.Columns["EstTotalCost"].ToolTip = MsSqlProfilerSR.EstimatedOperatorCost;
      dgPropertiesView.Columns["EstIOCost"].ToolTip = MsSqlProfilerSR.EstimatedIOCost;

      // The Statement column is drawn through the image combo box, so each statement text is shown
      // with the icon registered for it in GetPropertyTable.
      dgPropertiesView.Columns["Statement"].ColumnEdit = objectRepositoryItemImageComboBox;
      dgPropertiesView.Columns["Statement"].OptionsColumn.AllowSort = DefaultBoolean.False;
      dgPropertiesView.Columns["Statement"].SortOrder = ColumnSortOrder.None;
      dgPropertiesView.Columns["Object"].OptionsColumn.AllowSort = DefaultBoolean.False;
      
      // Model holds the view model object and is hidden, but stays in the table for tooltips, cell
      // painting and SelectedObjects.
      dgPropertiesView.Columns["Model"].Visible = false;

      foreach (GridColumn col in dgPropertiesView.Columns)
      {
        col.OptionsColumn.AllowMove = false;
        col.OptionsColumn.AllowSize = true;
      }

      // Rows open ordered by subtree cost, largest first, compared by value rather than by display
      // text.
      dgPropertiesView.Columns["EstSubtreeCost"].SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
      dgPropertiesView.Columns["EstSubtreeCost"].SortOrder = ColumnSortOrder.Descending;
      // The percent format multiplies by 100, so a stored 0.25 shows as 25.0 %.
      SetOutput("EstCost", FormatType.Numeric, "#0.0 %");
      SetOutput("EstSubtreeCost", FormatType.Numeric, "#0.0 %");

      // For each cost column, finds the largest number of decimal places any row needs and gives
      // the whole column that many. For example, 0.5 and 0.0032 lead to four places, shown as
      // 0.5000 and 0.0032.
      var dgPrecision = new Dictionary<string, int>();
      foreach (DataRow row in dt.Rows)
      {
        CheckColumnPrecision(row, "EstTotalCost", dgPrecision);
        CheckColumnPrecision(row, "EstIOCost", dgPrecision);
        CheckColumnPrecision(row, "EstCPUCost", dgPrecision);
      }

      SetColumnPrecision("EstTotalCost", dgPrecision);
      SetColumnPrecision("EstIOCost", dgPrecision);
      SetColumnPrecision("EstCPUCost", dgPrecision);

      // Counts and sizes get the grouped integer format; names not present in the table are
      // skipped.
      SetSystemOutput("ActualRebinds");
      SetSystemOutput("ActualRewinds");
      SetSystemOutput("EstRebinds");
      SetSystemOutput("EstRewinds");
      SetSystemOutput("ActualRows");
      SetSystemOutput("ActualExecutions");
      SetSystemOutput("EstRows");
      SetSystemOutput("EstExecutions");
      SetSystemOutput("ActualDataSize");
      SetSystemOutput("EstDataSize");

      dgPropertiesView.BestFitColumns();
      dgPropertiesView.EndUpdate();
    }

    protected override DataTable GetPropertyTable(IQueryProfilerElement element)
    {
      // Only tree cell view models can be listed; anything else yields null, which ShowInfo treats
      // as nothing to show.
      AbstractCellTreeListData queryStat = element.Data as AbstractCellTreeListData;
      if (queryStat == null)
        return null;

			// Items come with totals from ProfilerUtils. A leading header is dropped only when
			// more than one item exists, so a lone item is kept.
			List<AbstractCellTreeListData> items = ProfilerUtils.GetOperationsWithTotals(queryStat);
			//remove the statement header element
			if (items.Count > 1 && items[0].GetType().Equals(typeof(StatementViewModel)))
				items.RemoveAt(0);

			// When the items carry actual data, five extra Actual* columns are inserted next to
			// their estimated counterparts.
			bool isActual = ProfilerUtils.HasActualRows(items);
      // The order of these Add calls fixes column positions. The fill loop below writes values by
      // the same positions under the same isActual checks, so adding or moving a column means
      // changing both places.
      _dataTableColumns.Clear();
      _dataTableColumns.Add(new DataColumn("Statement") { Caption = MsSqlProfilerSR.StatementOrOperation });
      _dataTableColumns.Add(new DataColumn("Object") { Caption = MsSqlProfilerSR.Object });
			_dataTableColumns.Add(new DataColumn("EstCost", typeof(double)) { Caption = MsSqlProfilerSR.EstCost });
			_dataTableColumns.Add(new DataColumn("EstSubtreeCost", typeof(double)) { Caption = MsSqlProfilerSR.EstSubtreeCost });
			if (isActual)
				_dataTableColumns.Add(new DataColumn("ActualRows", typeof(long)) { Caption = MsSqlProfilerSR.ActualRows });
			_dataTableColumns.Add(new DataColumn("EstRows", typeof(long)) { Caption = MsSqlProfilerSR.EstimatedRows });
			if (isActual)
				_dataTableColumns.Add(new DataColumn("ActualExecutions", typeof(ulong)) { Caption = MsSqlProfilerSR.ActualExecutions });
			_dataTableColumns.Add(new DataColumn("EstExecutions", typeof(ulong)) { Caption = MsSqlProfilerSR.EstimatedExecutions });
			_dataTableColumns.Add(new DataColumn("EstCPUCost", typeof(double)) { Caption = MsSqlProfilerSR.EstCPUCost });
			_dataTableColumns.Add(new DataColumn("EstIOCost", typeof(double)) { Caption = MsSqlProfilerSR.EstIOCost });
			if (isActual)
				_dataTableColumns.Add(new DataColumn("ActualDataSize", typeof(double)) { Caption = MsSqlProfilerSR.ActualDataSize });
			_dataTableColumns.Add(new DataColumn("EstDataSize", typeof(double)) { Caption = MsSqlProfilerSR.EstimatedDataSize });
			_dataTableColumns.Add(new DataColumn("Parallel", typeof(bool)) { Caption = MsSqlProfilerSR.Parallel });
			_dataTableColumns.Add(new DataColumn("Ordered", typeof(bool)) { Caption = MsSqlProfilerSR.Ordered });
			if (isActual)
				_dataTableColumns.Add(new DataColumn("ActualRebinds", typeof(ulong)) { Caption = MsSqlProfilerSR.ActualRebinds });
			_dataTableColumns.Add(new DataColumn("EstRebinds", typeof(double)) { Caption = MsSqlProfilerSR.EstimatedRebinds });
			if (isActual)
				_dataTableColumns.Add(new DataColumn("ActualRewinds", typeof(ulong)) { Caption = MsSqlProfilerSR.ActualRewinds });
			_dataTableColumns.Add(new DataColumn("EstRewinds", typeof(double)) { Caption = MsSqlProfilerSR.EstimatedRewinds });
			_dataTableColumns.Add(new DataColumn("Partitioned", typeof(bool)) { Caption = MsSqlProfilerSR.Partitioned });
			_dataTableColumns.Add(new DataColumn("EstTotalCost", typeof(double)) { Caption = MsSqlProfilerSR.EstOperatorCost });
      _dataTableColumns.Add(new DataColumn("Model", typeof(AbstractCellTreeListData)));

      var propertyTable = new DataTable();
      propertyTable.Columns.AddRange(_dataTableColumns.ToArray());
      // One buffer serves every row; Rows.Add copies the values into a new DataRow, so refilling
      // the array does not alter earlier rows.
      var stat = new object[_dataTableColumns.Count];

      int index;

      foreach (var item in items)
      {
        // Registers the statement text with its image index in the repository combo box that the
        // Statement column uses.
        objectRepositoryItemImageComboBox.Items.Add(new ImageComboBoxItem(item.StatementValue, Images.GetImageIndex(item.ImageIndex, Devart.Shell.SkinColors.Normal)));

				// Plan-specific values exist only for relational operator models; other items get
				// zero for the counters and false for the flags.
				var planxml = (item as RelOperationViewModel);
				// Ordered is read only from index scan operators; any other operator reports
				// false.
				var ral = planxml == null ? null : planxml.Operation.Item as IndexScanType;

        index = 0;
        stat[index++] = item.StatementValue;
        stat[index++] = item.ObjectValue;
        stat[index++] = item.EstOperatorPercentCostValue;
        stat[index++] = item.EstSubtreeCostValue;
				if (isActual)
					stat[index++] = planxml == null ? 0ul : planxml.ActualRows;
				stat[index++] = planxml == null ? 0d : planxml.Operation.EstimateRows;
				if (isActual)
					stat[index++] = planxml == null ? 0ul : planxml.Operation.ActualExecutions;
				stat[index++] = planxml == null ? 0d : planxml.Operation.EstimatedExecutions;
        stat[index++] = item.EstCPUCostValue;
        stat[index++] = item.EstIOCostValue;
				if (isActual)
					stat[index++] = planxml == null ? 0d : planxml.ActualDatafowSize;
        stat[index++] = item.EstDataSize;
				stat[index++] = planxml != null && planxml.Operation.Parallel;
        stat[index++] = ral != null && ral.Ordered;
				if (isActual)
					stat[index++] = planxml == null ? 0ul : planxml.Operation.ActualRebinds;
				stat[index++] = planxml == null ? 0d : planxml.Operation.EstimateRebinds;
				if (isActual)
					stat[index++] = planxml == null ? 0ul : planxml.Operation.ActualRewinds;
				stat[index++] = planxml == null ? 0d : planxml.Operation.EstimateRewinds;
				stat[index++] = planxml != null && planxml.Operation.Partitioned;
        stat[index++] = item.EstTotalCostValue;
        // The last slot stores the view model itself for the hidden Model column.
        stat[index++] = item;

        propertyTable.Rows.Add(stat);
      }
      return propertyTable;
    }

    /// <summary>
    /// Column auto width is turned off, so columns keep the widths BestFitColumns gives them. The
    /// cell painter is hooked here, and the image combo box shares the common image list and does
    /// not accept typed text.
    /// </summary>
    private void InitializeComponent()
    {
      this.objectRepositoryItemImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
      this.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.objectRepositoryItemImageComboBox)).BeginInit();
      //
      // dgPropertiesView
      //
      this.dgPropertiesView.OptionsView.ColumnAutoWidth = false;
      this.dgPropertiesView.OptionsHint.ShowColumnHeaderHints = true;
      this.dgPropertiesView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
      this.dgPropertiesView.CustomDrawCell += new RowCellCustomDrawEventHandler(dgProperties_CustomDrawCell);

      // 
      // dgProperties
      // 
      this.dgProperties.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
      this.objectRepositoryItemImageComboBox});

    //
    // objectRepositoryItemImageComboBox
    // 
    this.objectRepositoryItemImageComboBox.LargeImages = Images.ImageList;
    this.objectRepositoryItemImageComboBox.SmallImages = Images.ImageList;
    this.objectRepositoryItemImageComboBox.Name = "objectRepositoryItemImageComboBox";
    this.objectRepositoryItemImageComboBox.TextEditStyle = TextEditStyles.DisableTextEditor;
    ((System.ComponentModel.ISupportInitialize)(this.objectRepositoryItemImageComboBox)).EndInit();
    this.ResumeLayout(false);
    this.PerformLayout();

    }

    /// <summary>
    /// Builds a numeric format with at least one integer digit and exactly the given number of
    /// decimals: 0 gives ###0 and 3 gives ###0.000.
    /// </summary>
    private static string GetDecimalPlacesFormat(int places)
    {
      System.Text.StringBuilder formatBuilder = new System.Text.StringBuilder();
      formatBuilder.Append('#', 3);
      formatBuilder.Append('0');
      if (places > 0)
      {
        formatBuilder.Append('.');
        formatBuilder.Append('0', places);
      }
      return formatBuilder.ToString();
    }

    /// <summary>
    /// Reads the column's current maximum (0 if none yet), lets this row's value raise it, and
    /// always writes it back. The cast relies on the double column type set in GetPropertyTable.
    /// </summary>
    private void CheckColumnPrecision(DataRow row, string columnName, Dictionary<string, int> dgPrecision)
    {
      int decimalPlaces = 0;
      if (dgPrecision.ContainsKey(columnName))
        decimalPlaces = dgPrecision[columnName];

      if (row.Table.Columns.Contains(columnName))
        CheckDecimalPlaces((double)row[columnName], ref decimalPlaces);
      dgPrecision[columnName] = decimalPlaces;
    }

    /// <summary>
    /// Counts the digits after the point in an invariant rendering that always keeps at least one
    /// decimal and drops trailing zeros. For example, 12 becomes 12.0 (length 4, point at 2),
    /// giving 1, and 0.0032 gives 4. The running maximum only ever grows.
    /// </summary>
    private void CheckDecimalPlaces(double value, ref int decimalPlaces)
    {
      var str = value.ToString("###0.0##############", System.Globalization.CultureInfo.InvariantCulture);
      int commaPosition = str.Length - str.IndexOf('.');

      commaPosition--;

      if (decimalPlaces < commaPosition)
        decimalPlaces = commaPosition;
    }

    /// <summary>
    /// Applies the collected decimal count, or no decimals when the column has no entry.
    /// </summary>
    private void SetColumnPrecision(string columnName, Dictionary<string, int> dgPrecision)
    {
      int decimalPlaces = dgPrecision.ContainsKey(columnName) ? dgPrecision[columnName] : 0;
      SetOutput(columnName, FormatType.Numeric, GetDecimalPlacesFormat(decimalPlaces));
    }

    private void SetSystemOutput(string columnName)
    {
      // The spaces are literals placed between groups of three digits, so 1234567 shows as 1 234
      // 567.
      SetOutput(columnName, FormatType.Numeric, "### ### ### ### ### ### ### ### ##0");
    }

    /// <summary>
    /// Does nothing when the column is absent, so callers can name Actual* columns even for
    /// estimated plans.
    /// </summary>
    private void SetOutput(string columnName, FormatType outputType, string format)
    {
      GridColumn column = dgPropertiesView.Columns.ColumnByFieldName(columnName);
      if (column != null)
      {
        column.DisplayFormat.FormatType = outputType;
        column.DisplayFormat.FormatString = format;
      }
    }

    /// <summary>
    /// Tooltips close on click and hide after 1500 ms; the grid routes tooltip requests to the
    /// handler below.
    /// </summary>
    private void InitTooltips()
    {
      objectTooltipController = new DToolTipController();
      objectTooltipController.CloseOnClick = DefaultBoolean.True;
      objectTooltipController.AutoPopDelay = 1500;
      dgProperties.ToolTipController = objectTooltipController;
      objectTooltipController.GetActiveObjectInfo += new ToolTipControllerGetActiveObjectInfoEventHandler(objectTooltipController_GetActiveObjectInfo);
    }

    /// <summary>
    /// Finds the row's view model either from cell info the grid already supplied or, when none is
    /// supplied, by hit-testing the mouse and creating the tooltip info itself. Statement and
    /// Object cells and non-data rows get no model.
    /// </summary>
    private void objectTooltipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
    {
      AbstractCellTreeListData model = null;
      if (e.Info != null)
      {
        var gridInfo = e.Info.Object as GridToolTipInfo;
        var cellInfo = gridInfo.Object as CellToolTipInfo;
        if (cellInfo != null && cellInfo.Column.FieldName != "Statement" && cellInfo.Column.FieldName != "Object")
        {
          model = dgPropertiesView.GetRowCellValue(cellInfo.RowHandle, dgPropertiesView.Columns["Model"]) as AbstractCellTreeListData;
        }
      }
      else
      {
        GridHitInfo hitInfo = dgPropertiesView.CalcHitInfo(e.ControlMousePosition);
        if (hitInfo.InRow && hitInfo.RowHandle >= 0 && hitInfo.Column != null && hitInfo.Column.FieldName != "Statement" && hitInfo.Column.FieldName != "Object")
        {
          model = dgPropertiesView.GetRowCellValue(hitInfo.RowHandle, dgPropertiesView.Columns["Model"]) as AbstractCellTreeListData;
          e.Info = new DevExpress.Utils.ToolTipControlInfo(model, string.Empty);
        }
      }


      // Operations that ProfilerUtils marks as heavy get a warning title and icon added to the
      // tooltip.
      if (model != null && ProfilerUtils.IsHeavyOperation(model))
      {
        e.Info.Title = MsSqlProfilerSR.ScanMore100Rows;
        e.Info.IconType = ToolTipIconType.Warning;
      }
    }

    /// <summary>
    /// The first two table columns, Statement and Object, keep the default look; every other cell
    /// is styled from its row's view model.
    /// </summary>
    private void dgProperties_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
    {
      if ((e.Column.FieldName != _dataTableColumns[0].ColumnName) && (e.Column.FieldName != _dataTableColumns[1].ColumnName))
        ProfilerUtils.SetCellAppearance(e.Appearance, e.Column.FieldName, (AbstractCellTreeListData)dgPropertiesView.GetDataRow(e.RowHandle)["Model"]);
    }
  }
}
