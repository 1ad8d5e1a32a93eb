using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.FindInvalidObjects;
using Devart.SytaTor.FindInvalidObjects.ViewModel;
using SytaTor.Tests.Data;
using SytaTor.Tests.Gui;
using Xunit;

namespace SytaTor.Tests.FindInvalidObjects
{
	/// <summary>
	/// The Find Invalid Objects window in the GUI host (run under xvfb-run), opened by its command
	/// from the main menu on the connection made in the Database Explorer, analysing two databases of the SQL Server stand-in; a row ticked and a
	/// row opened with the mouse; its fix script goes to a new document with the invalid references
	/// on the Error List, which shows, each entry selecting its name in the script.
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
			List<string> errors = null;
			List<string> selected = null;
			List<string> buttonsCut = null;
			int caret = -1;
			int error = -2;

			EditionGuiHost.Run(mainWindow =>
			{
				GuiSteps.Connect("Data Source=standin:" + dataFile + ";Initial Catalog=Db");
				MenuStrip menu = EditionGuiHost.Descendants(mainWindow).OfType<MenuStrip>().First();
				ToolStripMenuItem database = menu.Items.OfType<ToolStripMenuItem>().First(i => i.Text == FindInvalidObjectModule.CommandGroup);
				database.DropDownItems.OfType<ToolStripMenuItem>().First(i => i.Text.StartsWith("Find Invalid Objects", StringComparison.Ordinal)).PerformClick();
				Application.DoEvents();

				FindInvalidObjectsToolWindow window = EditionGuiHost.Descendants(mainWindow).OfType<FindInvalidObjectsToolWindow>().Single();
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
				// The user drags the main window's splitter up, so the grid shows every row, and
				// clicks the check box of the second row, which ticks it.
				EditionGuiHost.Descendants(mainWindow).OfType<SplitContainer>().First().SplitterDistance = 100;
				Application.DoEvents();
				DataGridView grid = window.GridView.GridControl;
				GuiSteps.ClickCell(grid, 1, grid.Columns["Checked"].Index);
				checkedObjects = window.GetCheckedObjects().Select(o => o.FullName).ToList();
				buttonsCut = EditionGuiHost.Descendants(window).OfType<Button>().Where(b => b.Text.Contains("Document") || b.Text.Contains("Clipboard"))
					.Where(b => !IsWhollyShown(b, window)).Select(b => b.Text).ToList();

				// The user clears that row and ticks vBroken and vOld for the fix below.
				foreach (int row in new[] { 1, 2, 0 })
				{
					GuiSteps.ClickCell(grid, row, grid.Columns["Checked"].Index);
				}

				// A double-click on the first row opens vBroken with the caret at dbo.Missing.
				window.GridView.FocusedRowHandle = 0;
				Raise(grid, "OnDoubleClick", EventArgs.Empty);
				Application.DoEvents();
				SqlDocument document = EditionGuiHost.Descendants(mainWindow).OfType<SqlDocument>().Single();
				caret = document.SelectionStart;
				error = document.Text.IndexOf("dbo.Missing", StringComparison.Ordinal);

				// Fix in New Document on vBroken and vOld: each invalid reference goes on the Error
				// List, which shows (behind the window), and opening an entry selects its place in the
				// script.
				EditionGuiHost.Descendants(window).OfType<Button>().Single(b => b.Text == "Fix in New Document").PerformClick();
				Devart.SytaTor.ISqlDocument fixDocument = ServiceManager.Documents.OfType<Devart.SytaTor.ISqlDocument>().Last();
				Devart.Shell.IDE.ErrorListService errorList = (Devart.Shell.IDE.ErrorListService)ServiceManager.ErrorList;
				errors = errorList.Errors.Select(e => e.Description + " in " + (e.File == fixDocument.Moniker ? "the document" : e.File)).ToList();
				ListView list = (ListView)typeof(Devart.Shell.IDE.ErrorListService).GetField("list", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(errorList);
				Assert.Contains(list.Parent, EditionGuiHost.Descendants(mainWindow));
				Assert.Equal(new[] { "Category", "Description", "File", "Line" }, list.Columns.Cast<ColumnHeader>().Select(c => c.Text));
				((Devart.Shell.IDE.MainForm)mainWindow).FindMenuItem("View", "Error List").PerformClick();
				Application.DoEvents();
				selected = new List<string>();
				foreach (ListViewItem item in list.Items)
				{
					list.SelectedItems.Clear();
					item.Selected = true;
					typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { EventArgs.Empty });
					selected.Add(((TextBox)fixDocument).SelectedText);
				}
			});

			Assert.Equal(new[]
			{
				"Db View vBroken: Invalid object name 'dbo.Missing'.",
				"Db Synonym sBroken: The base object 'dbo.Gone' does not exist for the synonym [dbo].[sBroken]",
				"Db2 View vOld: Invalid object name 'dbo.Archive'."
			}, rows);
			Assert.Equal(0, databaseGroupIndex);
			Assert.Equal(new[] { "[Db].[dbo].[sBroken]" }, checkedObjects);
			Assert.Empty(buttonsCut);
			Assert.Equal(error, caret);
			Assert.Equal(new[] { "Invalid object name 'dbo.Missing'. in the document", "Invalid object name 'dbo.Archive'. in the document" }, errors);
			// vOld is one line: its reference stands after the ALTER that replaced CREATE.
			Assert.Equal(new[] { "dbo.Missing", "dbo.Archive" }, selected);
		}

		private static void Raise(Control control, string method, EventArgs e)
		{
			typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
		}

		/// <summary>
		/// True when no control between the button and the window clips it.
		/// </summary>
		private static bool IsWhollyShown(Control button, Control window)
		{
			Rectangle bounds = button.RectangleToScreen(button.ClientRectangle);
			for (Control parent = button.Parent; parent != null && parent != window.Parent; parent = parent.Parent)
			{
				if (!parent.RectangleToScreen(parent.ClientRectangle).Contains(bounds))
				{
					return false;
				}
			}
			return true;
		}
	}
}
