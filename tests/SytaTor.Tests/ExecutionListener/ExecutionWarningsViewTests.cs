using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Devart.SytaTor.ExecutionListener.ExecutionWarnings;
using ExecutionWarningsOptions;
using SytaTor.Tests.Gui;
using SytaTor.Tests.Monitor;
using Xunit;

namespace SytaTor.Tests.ExecutionListener
{
	/// <summary>
	/// 011's execution warnings grid (nothing in the program creates the view, so the test
	/// does): a row per category with a column per [Rule] of the provider, a tick that adds the
	/// rule to the category, and the size spin that writes the options.
	/// </summary>
	[Collection("ServiceManager")]
	public class ExecutionWarningsViewTests
	{
		[Fact]
		public void GridTogglesTheTestRuleOfTheCatchAllCategory()
		{
			var options = new ExecutionWarningsOptionGroup();
			Guid providerId = new Guid(ExecutionListenerOptionsTests.TestRule.ProviderId);
			using (var form = new Form())
			using (var view = new ExecutionWarningsOptionView())
			{
				form.Controls.Add(view);
				form.Show();
				view.LoadWarnings(options, providerId);
				GridView grid = (GridView)MonitorGuiHost.FindAll<GridControl>(view).First().MainView;

				Assert.Equal(1, grid.RowCount);
				Assert.Equal(new[] { "CategoryName", "TestRule" }, grid.Columns.Cast<DevExpress.XtraGrid.Columns.GridColumn>().Select(column => column.FieldName).ToArray());
				Assert.Equal("Test rule", grid.Columns["TestRule"].Caption);
				Assert.Equal(false, grid.GetRowCellValue(0, "TestRule"));

				// The user ticks the rule's cell, then clears it.
				DataGridView cells = grid.GridControl;
				GuiSteps.ClickCell(cells, 0, cells.Columns["TestRule"].Index);
				Assert.Equal("TestRule", options.GetActiveDefinitions(providerId, Guid.Empty).Single().Name);
				GuiSteps.ClickCell(cells, 0, cells.Columns["TestRule"].Index);
				Assert.Empty(options.GetActiveDefinitions(providerId, Guid.Empty));

				MonitorGuiHost.FindAll<SpinEdit>(view).First().EditValue = 2048m;
				Assert.Equal(2048, options.MaxScriptSize);
			}
		}
	}
}
