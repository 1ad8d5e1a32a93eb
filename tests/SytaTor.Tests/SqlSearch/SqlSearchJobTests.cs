using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.SqlSearch;
using Devart.SytaTor.UI;
using SytaTor.Tests.Data;
using SytaTor.Tests.FindInvalidObjects;
using SytaTor.Tests.Gui;
using Xunit;

namespace SytaTor.Tests.SqlSearch
{
	/// <summary>
	/// SQL Search (026, 032) in the GUI host (run under xvfb-run): the SQL Search window searching
	/// two databases of the SQL Server stand-in (Data/sqlsearch.standin).
	/// </summary>
	[Collection("ServiceManager")]
	public class SqlSearchJobTests
	{
		/// <summary>
		/// Connects in the Database Explorer, then shows the window (which no command shows) from
		/// the View menu; it takes the explorer's connection.
		/// </summary>
		private static SqlSearchToolWindow OpenWindow(Form mainWindow, string dataFile)
		{
			GuiSteps.Connect("Data Source=standin:" + dataFile + ";Initial Catalog=Shop");
			((Devart.Shell.IDE.MainForm)mainWindow).FindMenuItem("View", "SQL Search").PerformClick();
			Application.DoEvents();
			return EditionGuiHost.Descendants(mainWindow).OfType<SqlSearchToolWindow>().Single();
		}

		private static void Search(SqlSearchToolWindow window)
		{
			Task search = window.SearchAsync();
			while (!search.IsCompleted)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			search.GetAwaiter().GetResult();
		}

		private static List<string> Names(SqlSearchToolWindow window)
		{
			return Enumerable.Range(0, window.ResultsView.RowCount).Select(row => (((ImagedValue)window.ResultsView.GetRowCellValue(row, "Name")).Value + " " + window.ResultsView.GetRowCellValue(row, "FoundIn")).Trim()).ToList();
		}

		[Fact]
		public void OrdersIsFoundInBothDatabases()
		{
			string dataFile = StandInFiles.Copy("sqlsearch.standin");
			List<string> rows = new List<string>();
			List<int> images = new List<int>();
			string status = null;
			ISqlDocument opened = null;
			string script = null;

			EditionGuiHost.Run(mainWindow =>
			{
				SqlSearchToolWindow window = OpenWindow(mainWindow, dataFile);
				window.SelectDatabases(new[] { "Shop", "Shop2" });
				window.SearchText = "Orders";
				Search(window);

				for (int row = 0; row < window.ResultsView.RowCount; row++)
				{
					ImagedValue name = (ImagedValue)window.ResultsView.GetRowCellValue(row, "Name");
					rows.Add(window.ResultsView.GetRowCellValue(row, "Database") + " " + window.ResultsView.GetRowCellValue(row, "Schema") + "." + name.Value + " (" + window.ResultsView.GetRowCellValue(row, "DisplayObjectType") + ")");
					images.Add(name.ImageID);
				}
				status = window.StatusText;

				// A double click on the column header or below the rows opens nothing; one on the
				// view's row opens its script in a SQL document of its database.
				DataGridView grid = window.ResultsView.GridControl;
				System.Drawing.Rectangle last = grid.GetRowDisplayRectangle(grid.RowCount - 1, false);
				GuiSteps.DoubleClick(grid, grid.GetCellDisplayRectangle(0, -1, false));
				GuiSteps.DoubleClick(grid, new System.Drawing.Rectangle(last.X, last.Bottom + 10, last.Width, last.Height));
				Assert.Empty(ServiceManager.Documents.OfType<ISqlDocument>());
				GuiSteps.DoubleClick(grid, grid.GetCellDisplayRectangle(0, 1, false));
				opened = ServiceManager.Documents.OfType<ISqlDocument>().Single();
				script = opened.Sql;
			});

			Assert.Equal(new[]
			{
				"Shop dbo.Orders (Tables and Views)",
				"Shop dbo.vOrders (Tables and Views)",
				"Shop2 dbo.Orders (Tables and Views)",
				"Shop2 dbo.vOrders (Tables and Views)"
			}, rows);
			Assert.Equal(new[] { SytaTorUtils.GetImageByType("Table"), SytaTorUtils.GetImageByType("View"), SytaTorUtils.GetImageByType("Table"), SytaTorUtils.GetImageByType("View") }, images);
			Assert.Equal("4 object(s) found.", status);
			// The catalog was read once per database.
			Assert.Equal(2, StandInFiles.ReadLog(dataFile).Count(c => c.Contains("FROM sys.objects sysobj")));
			Assert.Equal("ALTER VIEW dbo.vOrders AS SELECT id, total FROM dbo.Orders", script);
			Assert.Equal("Shop", opened.Database);
			Assert.Contains("Initial Catalog=Shop", opened.Connection.ConnectionSupport.ConnectionString);
		}

		[Fact]
		public void DefinitionsAndDataAreSearchedWhateverTheObjectsAreNamed()
		{
			string dataFile = StandInFiles.Copy("sqlsearch.standin");
			List<string> definitions = null;
			List<string> data = null;

			EditionGuiHost.Run(mainWindow =>
			{
				SqlSearchToolWindow window = OpenWindow(mainWindow, dataFile);
				window.SelectDatabases(new[] { "Shop" });
				window.SearchText = "Borrowers";
				window.SearchMode = ObjectSearchMode.Attributes;
				Search(window);
				definitions = Names(window);
				window.SearchMode = ObjectSearchMode.DataSearch;
				Search(window);
				data = Names(window);
			});

			Assert.Equal(new[] { "GetCustomers", "vOrders" }, definitions);
			// The value is in the column Segment of dbo.Customers.
			Assert.Equal(new[] { "Customers Segment" }, data);
		}
	}
}
