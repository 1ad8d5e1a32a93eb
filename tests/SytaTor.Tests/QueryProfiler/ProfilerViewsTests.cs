using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Devart.SytaTor;
using Devart.SytaTor.QueryProfiler;
using DevExpress.XtraGrid;
using SytaTor.Tests.Data;
using Xunit;

namespace SytaTor.Tests.QueryProfiler
{
	/// <summary>
	/// The views that build without the plan diagram: after a profiling run on the
	/// stand-in, the plan XML view shows a statement's plan, the wait statistics view lists the
	/// run's waits, the properties view the run's and a statement's properties, the table I/O
	/// view a statement's tables. In the GUI host, under xvfb-run.
	/// </summary>
	[Collection("ServiceManager")]
	public class ProfilerViewsTests
	{
		[Fact]
		public void EachViewFillsAfterAProfilingRun()
		{
			string dataFile = StandInFiles.Copy("profile.standin", "QueryProfiler");
			SytaTor.Tests.Gui.GuiHostRunner.Run(main =>
			{
				IQueryProfiler profiler = Devart.Shell.ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<IQueryProfiler>();
				IDataConnectionSupport connection = ProfileQueryTests.Connect(dataFile);
				ProfilerHistoryElement result;
				try
				{
					result = (ProfilerHistoryElement)profiler.Start(connection, ProfileQueryTests.Batch, false);
				}
				finally
				{
					connection.Close();
				}

				Type assembly = typeof(ProfilerHistoryElement);
				IQueryProfilerElement planElement = result.Elements[1].FindElement(ProfilerElementType.ExecutionPlanXml);
				using (var xmlView = (Control)Activator.CreateInstance(assembly.Assembly.GetType("s84U.PlanXmlView", true), true))
				{
					((IProfilerElementView)xmlView).ShowInfo(result, planElement, "Plan XML");
					string shown = xmlView.Controls.Find("xmlText", true).Single().Text;
					Assert.StartsWith("<ShowPlanXML", shown);
					Assert.Contains("StatementText=\"SELECT COUNT(*) FROM dbo.U\"", shown);
				}

				using (var waitsView = (Control)Activator.CreateInstance(assembly.Assembly.GetType("Devart.SytaTor.SqlServer.Profiler.UI.WaitStatsProfilerView", true), true))
				{
					DataTable waits = (DataTable)ProfilerHost.Get(result.Data, "WaitStats");
					waitsView.GetType().GetMethod("SetWaitStatisticDataTable").Invoke(waitsView, new object[] { waits });
					GridControl grid = (GridControl)waitsView.Controls.Find("gridControl", true).Single();
					DataGridViewRow row = Assert.Single(grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow));
					Assert.Contains("PAGEIOLATCH_SH", row.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)));
				}

				// The properties view: the run's properties with its waits on a second page, a
				// statement's properties without.
				Type propertiesType = assembly.Assembly.GetType("Devart.SytaTor.MsSqlProfilerPropertiesControl", true);
				using (var propertiesView = (Control)Activator.CreateInstance(propertiesType, new object[] { null, new System.Collections.Generic.Dictionary<string, string>() }))
				{
					((IProfilerElementView)propertiesView).ShowInfo(result, result, "Profiling results");
					GridControl grid = (GridControl)propertiesView.Controls.Find("dgProperties", true).Single();
					string[] names = GridTexts(grid, 0);
					Assert.Contains("Execution Time -> CPU time", names);
					Assert.Contains("[T] -> Logical reads", names);
					DevExpress.XtraTab.XtraTabPage waitsPage = (DevExpress.XtraTab.XtraTabPage)propertiesView.Controls.Find("pageWaitStats", true).Single();
					Assert.True(waitsPage.PageVisible);
					Assert.Contains("PAGEIOLATCH_SH", GridTexts((GridControl)waitsPage.Controls.Find("gridControl", true).Single(), 2));

					((IProfilerElementView)propertiesView).ShowInfo(result, result.Elements[0], "SELECT");
					Assert.Contains(GridTexts(grid, 0), name => name.Contains(" -> "));
					Assert.False(waitsPage.PageVisible);
				}

				// The plan tree of a statement: its operations under the root one, with actual columns for an actual plan.
				using (var planTree = new Devart.SytaTor.SqlServer.Profiler.ExecutionPlanView(null))
				{
					planTree.ShowInfo(result, result.Elements[0].FindElement(ProfilerElementType.ExecutionPlanText), "Plan tree");
					var tree = (DevExpress.XtraTreeList.TreeList)planTree.Controls.Find("treeList", true).Single();
					TreeNode root = Assert.Single(tree.Nodes.Cast<TreeNode>());
					Assert.Equal("Nested Loops", root.Text);
					Assert.Equal(new[] { "Index Scan", "Index Scan" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
					Assert.True(tree.Columns.Cast<DevExpress.XtraTreeList.Columns.TreeListColumn>().Single(c => c.Name == "ActualRows").Visible);
				}

				// The top operations of a statement: a row per operation with its costs, actual rows for an actual plan.
				using (var topOperations = new Devart.SytaTor.SqlServer.Profiler.TopOperationsControl(null))
				{
					topOperations.ShowInfo(result, result.Elements[0].FindElement(ProfilerElementType.TopOperations), "Top operations");
					GridControl grid = (GridControl)topOperations.Controls.Find("dgProperties", true).Single();
					DataTable operations = (DataTable)grid.DataSource;
					Assert.Equal(new[] { "Nested Loops", "Index Scan", "Index Scan" }, operations.Rows.Cast<DataRow>().Select(r => Convert.ToString(r["Statement"])).ToArray());
					Assert.Equal(new[] { 3L, 3L, 3L }, operations.Rows.Cast<DataRow>().Select(r => (long)r["ActualRows"]).ToArray());
					Assert.Equal(3, GridTexts(grid, 0).Length);
				}

				// The table I/O view of a statement: a column per counter, enabled for an actual plan.
				using (var tableIOView = new Devart.SytaTor.SqlServer.Profiler.TableIOControl(null))
				{
					tableIOView.ShowInfo(result, result.Elements[0].FindElement(ProfilerElementType.TableIO), "Table I/O");
					GridControl grid = (GridControl)tableIOView.Controls.Find("dgProperties", true).Single();
					Assert.Equal(8, grid.Columns.Count);
					Assert.Equal("Logical reads", grid.Columns[2].HeaderText);
					Assert.True(grid.Enabled);
				}
			});
		}

		private static string[] GridTexts(GridControl grid, int column)
		{
			return grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => Convert.ToString(r.Cells[column].Value)).ToArray();
		}
	}
}
