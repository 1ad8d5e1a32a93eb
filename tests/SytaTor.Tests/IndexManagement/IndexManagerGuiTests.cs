using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.IDE;
using Devart.SytaTor;
using Devart.SytaTor.IndexManager.SqlServer;
using Devart.SytaTor.Trial;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using SytaTor.Tests.Gui;
using Xunit;

namespace SytaTor.Tests.IndexManagement
{
	/// <summary>
	/// The Index Manager document (013) in the GUI host started as the launcher starts it, over the
	/// SQL Server stand-in (indexes.standin: 40% of 500 pages, 15% of 500 pages, 90% of 50 pages).
	/// </summary>
	[Collection("ServiceManager")]
	public class IndexManagerGuiTests : IDisposable
	{
		private readonly string directory;
		private readonly string dataFile;

		public IndexManagerGuiTests()
		{
			directory = Path.Combine(Path.GetTempPath(), "sytator-indexgui-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(directory);
			dataFile = Path.Combine(directory, "indexes.standin");
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IndexManagement", "indexes.standin"), dataFile);
		}

		public void Dispose()
		{
			try
			{
				Directory.Delete(directory, true);
			}
			catch (IOException)
			{
			}
		}

		private static T FindControl<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true).Single();
		}


		/// <summary>
		/// Opens the document on the stand-in's Shop database selected in the Database Explorer
		/// through Database > Manage Index Fragmentation and waits for the analysis; returns the
		/// document's view.
		/// </summary>
		private Control OpenAnalysedDocument(Form mainWindow)
		{
			GuiSteps.PostToThisThread();
			GuiSteps.Connect("Data Source=standin:" + dataFile + ";Initial Catalog=Shop");
			GuiSteps.SelectDatabase("Shop");
			((MainForm)mainWindow).FindMenuItem("Database", "Manage Index Fragmentation").PerformClick();
			GridView actionView = (GridView)FindControl<GridControl>(mainWindow, "gcAction").MainView;
			GridView noActionView = (GridView)FindControl<GridControl>(mainWindow, "gcNoAction").MainView;
			GuiSteps.WaitFor(() => actionView.RowCount + noActionView.RowCount >= 3, 20);
			Assert.Equal(2, actionView.RowCount);
			Control view = FindControl<GridControl>(mainWindow, "gcAction");
			while (view.GetType().Name != "IndexManagerView")
			{
				view = view.Parent;
			}
			return view;
		}

		private static T Field<T>(object instance, string name)
		{
			return (T)instance.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(instance);
		}

		/// <summary>
		/// Checks every row of the action grid through the header check box. Its CheckState is set,
		/// as a click does: Mono's CheckBox.Checked setter raises no CheckStateChanged.
		/// </summary>
		private static void CheckAllRows(Control view)
		{
			Field<CheckEdit>(view, "chkIncludeAllAction").CheckState = CheckState.Checked;
			Application.DoEvents();
		}

		/// <summary>
		/// While the test's steps wait in a modal loop, hands every new modal form to the handler
		/// (on the UI thread) once it is shown.
		/// </summary>
		private static System.Windows.Forms.Timer HandleModalForms(Form mainWindow, Action<Form> handler)
		{
			var seen = new System.Collections.Generic.HashSet<Form>();
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
				{
					if (form != mainWindow && form.Visible && form.Modal && seen.Add(form))
					{
						handler(form);
					}
				}
			};
			timer.Start();
			return timer;
		}

		[Fact]
		public void ShowIndexManagerAnalysesTheDatabaseIntoTheActionAndNoActionGrids()
		{
			GuiHostRunner.Run(mainWindow =>
			{
				GuiSteps.PostToThisThread();
				GuiSteps.Connect("Data Source=standin:" + dataFile + ";Initial Catalog=Shop");
				GuiSteps.SelectDatabase("Shop");
				ToolStripMenuItem showIndexManager = ((MainForm)mainWindow).FindMenuItem("Database", "Manage Index Fragmentation");
				showIndexManager.PerformClick();

				GridControl actionGrid = FindControl<GridControl>(mainWindow, "gcAction");
				GridControl noActionGrid = FindControl<GridControl>(mainWindow, "gcNoAction");
				GridView actionView = (GridView)actionGrid.MainView;
				GridView noActionView = (GridView)noActionGrid.MainView;
				Stopwatch watch = Stopwatch.StartNew();
				while (actionView.RowCount + noActionView.RowCount < 3 && watch.Elapsed < TimeSpan.FromSeconds(20))
				{
					Application.DoEvents();
					Thread.Sleep(20);
				}

				Assert.Equal(2, actionView.RowCount);
				// ActionType holds IndexOperation: 1 Reorganize, 2 Rebuild.
				var actions = Enumerable.Range(0, actionView.RowCount).ToDictionary(
					row => Convert.ToString(actionView.GetRowCellValue(row, "IndexName")),
					row => Convert.ToInt32(actionView.GetRowCellValue(row, "ActionType")));
				Assert.Equal(new[] { "IX_Orders_Customer", "PK_Orders" }, actions.Keys.OrderBy(k => k));
				Assert.Equal(2, actions["IX_Orders_Customer"]);
				Assert.Equal(1, actions["PK_Orders"]);
				// The Fix column shows its image combo box's texts.
				DataGridViewColumn fixColumn = actionGrid.Columns.Cast<DataGridViewColumn>().Single(c => c.DataPropertyName == "ActionType");
				Assert.Equal(new[] { "Rebuild", "Reorganize" }, actionGrid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[fixColumn.Index].FormattedValue)).OrderBy(t => t));
				for (int row = 0; row < actionView.RowCount; row++)
				{
					Assert.False(string.IsNullOrEmpty(Convert.ToString(actionView.GetRowCellValue(row, "Reason"))));
				}
				Assert.Equal(1, noActionView.RowCount);
				Assert.Equal("PK_Customers", Convert.ToString(noActionView.GetRowCellValue(0, "IndexName")));
				// Its tab names the database and the server in full.
				Control page = actionGrid;
				while (page.GetType() != typeof(TabPage))
				{
					page = page.Parent;
				}
				Assert.Equal("Index Manager: Shop (standin:" + dataFile + ")", page.Text);

				// The same target again brings the open document forward instead of a second one.
				showIndexManager.PerformClick();
				Assert.Single(mainWindow.Controls.Find("gcAction", true));

				// A table selected in the explorer opens a document that analyses that table only.
				GuiSteps.SelectObject("Shop", "dbo", "Orders");
				showIndexManager.PerformClick();
				GuiSteps.WaitFor(() => Data.StandInFiles.ReadLog(dataFile).Any(c => c.Contains("@table_name = dbo.Orders")), 20);
				Assert.Equal(2, mainWindow.Controls.Find("gcAction", true).Length);

				// The same-named table of another database opens its own document.
				GuiSteps.SelectObject("Depot", "dbo", "Orders");
				showIndexManager.PerformClick();
				GuiSteps.WaitFor(() => Data.StandInFiles.ReadLog(dataFile).Count(c => c.Contains("sys.dm_db_index_physical_stats")) == 3, 20);
				Assert.Equal(3, mainWindow.Controls.Find("gcAction", true).Length);

				// Another database picked in the first document's box re-reads it and re-captions its tab.
				ComboBox database = (ComboBox)page.Controls.Find("cbDatabase", true).Single();
				database.DroppedDown = true;
				database.SelectedIndex = database.FindStringExact("Depot");
				database.DroppedDown = false;
				GuiSteps.WaitFor(() => Data.StandInFiles.ReadLog(dataFile).Count(c => c.Contains("sys.dm_db_index_physical_stats")) == 4, 20);
				Assert.Equal("Index Manager: Depot (standin:" + dataFile + ")", page.Text);

				// A schema's tab names its database once.
				GuiSteps.SelectObject("Depot", "dbo");
				showIndexManager.PerformClick();
				GuiSteps.WaitFor(() => Data.StandInFiles.ReadLog(dataFile).Count(c => c.Contains("sys.dm_db_index_physical_stats")) == 5, 20);
				page = mainWindow.Controls.Find("gcAction", true).Last();
				while (page.GetType() != typeof(TabPage))
				{
					page = page.Parent;
				}
				Assert.Equal("Index Manager: Depot.dbo (standin:" + dataFile + ")", page.Text);
			});
			var log = Data.StandInFiles.ReadLog(dataFile);
			// Each analysis reads the database its connection was last changed to (Shop at first).
			var databases = log.Select((c, i) => c.Contains("sys.dm_db_index_physical_stats") ? log.Take(i).LastOrDefault(u => u.StartsWith("USE ")) ?? "USE [Shop]" : null).Where(u => u != null);
			var analyses = log.Where(c => c.Contains("sys.dm_db_index_physical_stats")).ToList();
			Assert.Equal(5, analyses.Count);
			Assert.Contains("@table_name = NULL", analyses[0]);
			Assert.Contains("@table_name = dbo.Orders", analyses[1]);
			Assert.Contains("@table_name = dbo.Orders", analyses[2]);
			Assert.Equal(new[] { "USE [Shop]", "USE [Shop]", "USE [Depot]", "USE [Depot]", "USE [Depot]" }, databases);
		}

		/// <summary>
		/// ProductLicense.Licensed is false in this build (no licence owner can exist), so the
		/// presenter's CheckLicense stops Fix before any ALTER runs and the shell shows the licence
		/// refusal's own message (Mono's message box keeps it in msgbox_text); the rows are not
		/// marked Fixed. Behind the check, the runner's ALTERs mark them.
		/// </summary>
		[Fact]
		public void FixIsStoppedByTheLicenceCheckBeforeAnyAlterRuns()
		{
			var messages = new System.Collections.Generic.List<string>();
			string refusal = null;
			GuiHostRunner.Run(mainWindow =>
			{
				refusal = Assert.Throws<System.ComponentModel.LicenseException>(() => ((ILicenseInfo)ServiceManager.Shell.ProductInfo).ValidateLicense(true)).Message;
				Control view = OpenAnalysedDocument(mainWindow);
				GridView actionView = (GridView)FindControl<GridControl>(mainWindow, "gcAction").MainView;
				Assert.Equal("Fix all (0/2)", Field<CheckEdit>(view, "chkIncludeAllAction").Text);
				CheckAllRows(view);
				Assert.Equal("Fix all (2/2)", Field<CheckEdit>(view, "chkIncludeAllAction").Text);
				SimpleButton fix = Field<SimpleButton>(view, "btFix");
				Assert.True(fix.Enabled);

				using (HandleModalForms(mainWindow, form => { messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)); form.Close(); }))
				{
					fix.PerformClick();
					GuiSteps.WaitFor(() => messages.Count > 0, 20);
				}

				object presenter = view.GetType().GetMethod("GetPresenter").Invoke(view, null);
				Type status = presenter.GetType().Assembly.GetType("IndexManagement.OperationStatus");
				Func<int, string> result = row => Enum.GetName(status, Convert.ToInt32(actionView.GetRowCellValue(row, "Result")));
				Assert.All(Enumerable.Range(0, actionView.RowCount), row => Assert.NotEqual("Fixed", result(row)));
				Assert.DoesNotContain(File.ReadAllLines(dataFile + ".log"), line => line.Contains("ALTER INDEX"));

				// Behind the check, the job goes on as the presenter's worker does: the runner's
				// progress marks each checked row Fixed.
				object runner = Field<object>(presenter, "manager");
				object items = presenter.GetType().GetMethod("GetSelectedIndexes", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(presenter, null);
				System.Threading.Tasks.Task update = System.Threading.Tasks.Task.Run(() => runner.GetType().GetMethod("UpdateDatabases").Invoke(runner, new object[] { items, CancellationToken.None }));
				GuiSteps.WaitFor(() => update.IsCompleted && Enumerable.Range(0, actionView.RowCount).All(row => result(row) == "Fixed"), 20);
				update.Wait();
				Assert.All(Enumerable.Range(0, actionView.RowCount), row => Assert.Equal("Fixed", result(row)));
			});
			Assert.Equal(new[] { refusal }, messages);
			Assert.Equal(2, File.ReadAllLines(dataFile + ".log").Count(line => line.Contains("ALTER INDEX")));
		}

		/// <summary>
		/// Script to clipboard goes through the same licence check: the message is shown and the
		/// clipboard stays empty.
		/// </summary>
		[Fact]
		public void ScriptToClipboardIsStoppedByTheLicenceCheck()
		{
			var messages = new System.Collections.Generic.List<string>();
			bool hasText = true;
			GuiHostRunner.Run(mainWindow =>
			{
				Control view = OpenAnalysedDocument(mainWindow);
				CheckAllRows(view);
				Clipboard.Clear();

				using (HandleModalForms(mainWindow, form => { messages.Add(form.GetType().Name); form.Close(); }))
				{
					Field<DevExpress.XtraBars.BarItem>(view, "pbtScriptToClipboard").PerformClick();
					GuiSteps.WaitFor(() => messages.Count > 0, 20);
				}
				hasText = Clipboard.ContainsText();
			});
			Assert.Equal(new[] { "MessageBoxForm" }, messages);
			Assert.False(hasText);
		}

		/// <summary>
		/// Types the full path into the save dialog's file name box and presses its Save button.
		/// </summary>
		private static void ChooseFile(Form dialog, string path)
		{
			dialog.BeginInvoke(new MethodInvoker(() =>
			{
				ComboBox name = Descendants(dialog).OfType<ComboBox>().First(box => box.DropDownStyle == ComboBoxStyle.DropDown);
				name.Text = path;
				Button save = dialog.Controls.OfType<Control>().SelectMany(Descendants).OfType<Button>().First(button => button.Text.Replace("&", "") == "Save");
				save.PerformClick();
			}));
		}

		private static System.Collections.Generic.IEnumerable<Control> Descendants(Control control)
		{
			yield return control;
			foreach (Control child in control.Controls)
			{
				foreach (Control descendant in Descendants(child))
				{
					yield return descendant;
				}
			}
		}

		/// <summary>
		/// Export all asks for the file first (SaveFileDialog); the write then goes through the
		/// licence check, which stops it with the licence message, so no file is written.
		/// </summary>
		[Fact]
		public void ExportAllAsksForTheFileAndIsStoppedByTheLicenceCheck()
		{
			string csvFile = Path.Combine(directory, "report.csv");
			var forms = new System.Collections.Generic.List<string>();
			GuiHostRunner.Run(mainWindow =>
			{
				Control view = OpenAnalysedDocument(mainWindow);
				using (HandleModalForms(mainWindow, form =>
				{
					forms.Add(form.GetType().Name);
					if (form.GetType().Name == "MessageBoxForm")
					{
						form.Close();
					}
					else
					{
						ChooseFile(form, csvFile);
					}
				}))
				{
					Field<DevExpress.XtraBars.BarItem>(view, "pbtExportAll").PerformClick();
					GuiSteps.WaitFor(() => forms.Contains("MessageBoxForm"), 10);
				}
			});
			Assert.Equal(2, forms.Count);
			Assert.Equal("MessageBoxForm", forms[1]);
			Assert.False(File.Exists(csvFile));
		}

		/// <summary>
		/// Options > "Save command line" opens the command-line builder; its text, split as a
		/// command line, runs unchanged through the command-line host's /analyzeindex.
		/// </summary>
		[Fact]
		public void SaveCommandLineBuildsTextThatTheAnalyzeCommandReads()
		{
			string commandText = null;
			GuiHostRunner.Run(mainWindow =>
			{
				Control view = OpenAnalysedDocument(mainWindow);
				using (HandleModalForms(mainWindow, form =>
				{
					if (form.GetType().Name == "IndexManagerOptionsDialog")
					{
						form.BeginInvoke(new MethodInvoker(() =>
						{
							FindControl<Button>(form, "btnSaveCommandLine").PerformClick();
							form.Close();
						}));
					}
					else if (form is Devart.SytaTor.UI.CommandLineSettingsEditor.CmdSettingsEditorForm editor)
					{
						commandText = editor.CommandText;
						editor.Close();
					}
				}))
				{
					Field<SimpleButton>(view, "btOptions").PerformClick();
				}
			});
			// The text is the exe, the verb and the switches, split as Windows splits a command line.
			string[] args = SplitCommandLine(commandText);
			Assert.EndsWith("sytatorsqlcmd.exe", args[0]);
			Assert.Equal(new[] { "/analyzeindex", "/connection:Data Source=standin:" + dataFile + ";Initial Catalog=Shop", "/database:Shop",
				"/minindexsize:100", "/reorganizethreshold:10", "/rebuildthreshold:30", "/tempdbsort:Yes", "/indexrebuildonline:No" }, args.Skip(1));

			// The same switches, unchanged, run through the command-line host (within the evaluation).
			string savedStorePath = TrialState.StorePath;
			TrialState.StorePath = Path.Combine(directory, "evaluation.txt");
			File.WriteAllText(TrialState.StorePath, DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
			TextWriter savedOut = Console.Out;
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			int exitCode;
			try
			{
				using (var host = new global::CommandLine.CommandLineHost(new ShellInitParameters(new global::Products.SytaTorStudioProductInfo())))
				{
					exitCode = host.Start(args.Skip(1).ToArray());
				}
			}
			finally
			{
				Console.SetOut(savedOut);
				Environment.ExitCode = 0;
				TrialState.StorePath = savedStorePath;
			}
			Assert.True(exitCode == 0, output.ToString());
			Assert.Contains("Rebuild", output.ToString().Split('\n').Single(line => line.Contains("IX_Orders_Customer")));
			Assert.Contains("Reorganize", output.ToString().Split('\n').Single(line => line.Contains("PK_Orders")));
		}

		private static string[] SplitCommandLine(string text)
		{
			var args = new System.Collections.Generic.List<string>();
			var current = new System.Text.StringBuilder();
			bool quoted = false, any = false;
			foreach (char c in text)
			{
				if (c == '"')
				{
					quoted = !quoted;
					any = true;
				}
				else if (char.IsWhiteSpace(c) && !quoted)
				{
					if (any)
					{
						args.Add(current.ToString());
					}
					current.Clear();
					any = false;
				}
				else
				{
					current.Append(c);
					any = true;
				}
			}
			if (any)
			{
				args.Add(current.ToString());
			}
			return args.ToArray();
		}
	}
}
