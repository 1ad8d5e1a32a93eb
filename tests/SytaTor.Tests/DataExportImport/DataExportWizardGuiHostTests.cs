using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell.IDE;
using Devart.SytaTor;
using Devart.SytaTor.Wizards;
using SytaTor.Tests.Data;
using SytaTor.Tests.Gui;
using Xunit;

namespace SytaTor.Tests.DataExportImport
{
	/// <summary>
	/// The export wizard as the GUI host starts it: Database > Export Data... on a table selected
	/// in the Database Explorer (not on its database) shows "DataExportWizard" of the SQL Server
	/// container, which opens with the row count of the table and exports its rows from the
	/// table's database as the dataexport command does. Run under Xvfb.
	/// </summary>
	[Collection("ServiceManager")]
	public class DataExportWizardGuiHostTests
	{
		[Fact]
		public void ExportDataOnATableSelectedInTheExplorerExportsItsRows()
		{
			string directory = DataExportImportFiles.NewDirectory();
			string dataFile = DataExportImportFiles.Copy("shop.standin", directory);
			string outputFile = Path.Combine(directory, "orders.csv");
			string rowsText = null, statusText = null;

			GuiHostRunner.Run(mainWindow =>
			{
				// The connection's own database is another than the table's.
				GuiSteps.Connect("Data Source=standin:" + dataFile + ";Initial Catalog=master");
				ToolStripMenuItem exportData = ((MainForm)mainWindow).FindMenuItem("Database", "Export Data...");
				GuiSteps.SelectDatabase("Shop");
				Assert.False(GuiSteps.IsEnabled(exportData));
				Assert.IsAssignableFrom<IDbTable>(GuiSteps.SelectObject("Shop", "dbo", "Orders"));
				Assert.True(GuiSteps.IsEnabled(exportData));
				GuiHostRun.WhenOpen<DataExportWizardForm>(delegate(DataExportWizardForm form)
				{
					form.Controls.OfType<TextBox>().Single().Text = outputFile;
					form.ExportButton.PerformClick();
					rowsText = form.RowsText;
					statusText = form.StatusText;
					form.Close();
				});
				exportData.PerformClick();
			});

			Assert.Equal("Rows: 350", rowsText);
			Assert.StartsWith("2 row(s) exported", statusText);
			Assert.Equal(new[] { "id,customer,total,shipped,note", "1,Alice,12.50,2024-03-01 10:00:00,\"\"", "2,\"Bob, Sons\",99.99,,\"said \"\"hi\"\"\"" }, File.ReadAllLines(outputFile));
			List<string> log = StandInFiles.ReadLog(dataFile);
			Assert.Contains("SELECT * FROM [dbo].[Orders]", log);
			Assert.Contains("USE [Shop]", log);
			Assert.All(log.Where(c => c.StartsWith("USE ", StringComparison.Ordinal)), c => Assert.Equal("USE [Shop]", c));
		}
	}
}
