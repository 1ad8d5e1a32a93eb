/*
 * Shows per-table I/O counters for a profiler element in the inherited property grid. ShowInfo
 * builds the table through GetPropertyTable, binds it and rebuilds every column on each call. It
 * then enables the grid only when the related query plan was captured from an actual run.
 */
using System.Data;
using DevExpress.XtraGrid.Views.Grid;
using Devart.SytaTor.QueryProfiler;
using static Devart.Shell.ServiceManager;

namespace Devart.SytaTor.SqlServer.Profiler
{
  public class TableIOControl : ProfilerPropertiesControl
  {
    public TableIOControl(QueryProfiler.SqlProfilerControl profilerControl)
      : base(profilerControl)
    {
      dgPropertiesView.Images = Images.ImageList;
      dgPropertiesView.OptionsHint.ShowColumnHeaderHints = true;
    }

    public override void ShowInfo(ProfilerHistoryElement profilerResult, IQueryProfilerElement element, string headerText)
    {
      ProfilerResult = profilerResult;
      HeaderText = headerText;

      DataTable dt = GetPropertyTable(element);
      dgProperties.DataSource = dt;

      // Columns are cleared and regenerated from the new DataTable inside a begin/end update pair,
      // so the grid repaints once and keeps no column from the previous element.
      dgPropertiesView.BeginUpdate();
      dgPropertiesView.Columns.Clear();
      dgPropertiesView.PopulateColumns();
      dgPropertiesView.OptionsView.ShowColumnHeaders = true;
      dgPropertiesView.OptionsView.ColumnAutoWidth = true;
      dgPropertiesView.BestFitColumns();

      // The sibling plan decides whether these counters came from a real execution.
      Models.ShowPlanXML plan = element.Parent.FindElement(ProfilerElementType.QueryPlanResultXml).Data as Models.ShowPlanXML;
      // For an estimated plan the grid stays visible but disabled.
      dgProperties.Enabled = plan.Actual;
      dgPropertiesView.EndUpdate();
    }

    /// <summary>
    /// Builds eight columns with localized captions. Rows from GetStatsTable are added by position,
    /// so their values must follow the same order, table name first.
    /// </summary>
    protected override DataTable GetPropertyTable(IQueryProfilerElement element)
    {
      DataTable table = new DataTable();
      table.Columns.Add(new DataColumn(MsSqlProfilerSR.Table));
      table.Columns.Add(new DataColumn(MsSqlProfilerSR.ScanCount));
      table.Columns.Add(new DataColumn(MsSqlProfilerSR.LogicalReads));
      table.Columns.Add(new DataColumn(MsSqlProfilerSR.PhysicalReads));
      table.Columns.Add(new DataColumn(MsSqlProfilerSR.ReadAheadReads));
      table.Columns.Add(new DataColumn(MsSqlProfilerSR.LOBLogicalReads));
      table.Columns.Add(new DataColumn(MsSqlProfilerSR.LOBPhysicalReads));
      table.Columns.Add(new DataColumn(MsSqlProfilerSR.LOBReadAheadReads));
      Statistics.QueryStatisticViewModel elemIoData = element.Data as Statistics.QueryStatisticViewModel;
      foreach (object[] row in elemIoData.GetStatsTable())
        table.Rows.Add(row);
      return table;
    }
  }
}
