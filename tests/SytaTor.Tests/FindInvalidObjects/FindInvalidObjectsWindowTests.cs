using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Devart.Shell;
using Devart.SytaTor.FindInvalidObjects;
using Devart.SytaTor.FindInvalidObjects.ViewModel;
using SytaTor.Tests.Data;
using Xunit;

namespace SytaTor.Tests.FindInvalidObjects
{
	/// <summary>
	/// The Find Invalid Objects window in the GUI host (run under xvfb-run), opened by its command
	/// from the main menu, analysing two databases of the SQL Server stand-in.
	/// </summary>
	[Collection("ServiceManager")]
	public class FindInvalidObjectsWindowTests
	{
		[Fact]
		public void AnalyzeShowsTheRowsOfBothDatabasesGroupedByDatabase()
		{
			string dataFile = StandInFiles.Copy("findinvalidobjects-two.standin");
			List<string> rows = null;
			int databaseGroupIndex = -2;
			List<string> checkedObjects = null;

			EditionGuiHost.Run(mainWindow =>
			{
				MenuStrip menu = EditionGuiHost.Descendants(mainWindow).OfType<MenuStrip>().First();
				ToolStripMenuItem database = menu.Items.OfType<ToolStripMenuItem>().First(i => i.Text == FindInvalidObjectModule.CommandGroup);
				database.DropDownItems.OfType<ToolStripMenuItem>().First(i => i.Text.StartsWith("Find Invalid Objects", StringComparison.Ordinal)).PerformClick();
				Application.DoEvents();

				FindInvalidObjectsToolWindow window = EditionGuiHost.Descendants(mainWindow).OfType<FindInvalidObjectsToolWindow>().Single();
				window.Connection = FindInvalidObjectsJobTests.Connect(dataFile);
				window.SetCheckedDatabases(new[] { "Db", "Db2" });
				Task analysis = window.AnalyzeAsync();
				while (!analysis.IsCompleted)
				{
					Application.DoEvents();
					Thread.Sleep(10);
				}
				analysis.GetAwaiter().GetResult();

				rows = window.Results.Items.Cast<ResultViewModelItem>().Select(i => i.Database + " " + i.Type + " " + i.Name + ": " + i.InvalidReason).ToList();
				databaseGroupIndex = window.GridView.Columns["Database"].GroupIndex;
				window.GridView.SetRowCellValue(2, window.GridView.Columns["Checked"], true);
				checkedObjects = window.GetCheckedObjects().Select(o => o.FullName).ToList();
			});

			Assert.Equal(new[]
			{
				"Db View vBroken: Invalid object name 'dbo.Missing'.",
				"Db Synonym sBroken: The base object 'dbo.Gone' does not exist for the synonym [dbo].[sBroken]",
				"Db2 View vOld: Invalid object name 'dbo.Archive'."
			}, rows);
			Assert.Equal(0, databaseGroupIndex);
			Assert.Equal(new[] { "[Db2].[dbo].[vOld]" }, checkedObjects);
		}
	}
}
