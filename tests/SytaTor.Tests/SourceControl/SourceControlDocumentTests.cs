using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Devart.Shell;
using Devart.Shell.IDE;
using Devart.SytaTor;
using Devart.SytaTor.Controls;
using Devart.SytaTor.SourceControl;
using Devart.SytaTor.SourceControl.Views;
using Devart.SytaTor.VersionControl;
using SytaTor.Tests.Data;
using SytaTor.Tests.Gui;
using Xunit;

namespace SytaTor.Tests.SourceControl
{
	/// <summary>
	/// The source-control document in the GUI host: the source-control command on a
	/// linked database opens the document, whose controller picks the engine of the link's
	/// workflow, fills the header and refreshes the change list; the progress shows a row per
	/// task; the view's actions commit, get latest, undo and refresh the checked rows, and Cancel
	/// ends a refresh; Options... stops at the licence check of an unlicensed copy, and behind it
	/// the options the form offers take effect and outlast closing and reopening the document.
	/// </summary>
	[Collection("ServiceManager")]
	public class SourceControlDocumentTests : IDisposable
	{
		private readonly string directory;
		private readonly string repository;
		private readonly string folder;
		private readonly string dataFile;

		public SourceControlDocumentTests()
		{
			directory = Path.Combine(Path.GetTempPath(), "sytator-scdocument-" + Guid.NewGuid().ToString("N"));
			repository = Path.Combine(directory, "repository");
			folder = Path.Combine(repository, "Shop");
			Directory.CreateDirectory(Path.Combine(folder, "Tables"));
			File.WriteAllText(Path.Combine(folder, "Tables", "dbo.Legacy.sql"), "CREATE TABLE [dbo].[Legacy] (\r\n  [Code] int IDENTITY NOT NULL\r\n)\r\nGO\r\n");
			File.WriteAllText(Path.Combine(folder, "Tables", "dbo.Archive.sql"), "/*--------\r\n  Archive: no IDENTITY column\r\n--------*/\r\nCREATE TABLE [dbo].[Archive] (\r\n  [Code] int NOT NULL\r\n)\r\nGO\r\n");
			// Sales.AddOrder under a banner comment, its parameter after a ' -- ' literal with a default
			// in the folder only.
			Directory.CreateDirectory(Path.Combine(folder, "Programmability", "Procedures"));
			File.WriteAllText(Path.Combine(folder, "Programmability", "Procedures", "Sales.AddOrder.sql"), "/*------\r\n  Orders\r\n------*/\r\nCREATE PROCEDURE Sales.AddOrder @Note nvarchar(9) = N' -- ', @CustomerId int = 1 /* who */ AS INSERT INTO Sales.Orders (CustomerId) VALUES (@CustomerId)\r\nGO\r\n");
			dataFile = StandInFiles.Copy("shop.standin", "SourceControl");
			File.WriteAllText(dataFile, File.ReadAllText(dataFile).Replace("row: CREATE PROCEDURE Sales.AddOrder @CustomerId int", "row: /*------\\r\\n  Orders\\r\\n------*/\\r\\nCREATE PROCEDURE Sales.AddOrder @Note nvarchar(9) = N' -- ', @CustomerId int /* who */"));
			// Sales.vBeta reads Sales.vAlpha, whose comment names Sales.vBeta; the database has neither.
			Directory.CreateDirectory(Path.Combine(folder, "Views"));
			File.WriteAllText(Path.Combine(folder, "Views", "Sales.vAlpha.sql"), "-- read by Sales.vBeta\r\nCREATE VIEW Sales.vAlpha AS SELECT CustomerId FROM Sales.Orders\r\nGO\r\n");
			File.WriteAllText(Path.Combine(folder, "Views", "Sales.vBeta.sql"), "CREATE VIEW Sales.vBeta AS SELECT CustomerId FROM Sales.vAlpha\r\nGO\r\n");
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

		/// <summary>
		/// Runs the window's messages until the condition holds or 30 seconds are up.
		/// </summary>
		private static void WaitFor(Func<bool> condition)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!condition())
			{
				Assert.True(watch.Elapsed < TimeSpan.FromSeconds(30), "The document did not get there in time.");
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		[Fact]
		public void SourceControlCommandOpensTheDocumentWhoseActionsCommitGetLatestUndoRefreshAndCancel()
		{
			string connectionString = "Data Source=standin:" + dataFile + ";Initial Catalog=Shop";
			DatabaseToVersionControlLink link = new DatabaseToVersionControlLink(Guid.NewGuid(), new DataConnectionModel(Constants.SqlProviderId, connectionString), "Shop", new RepositoryInfo("Shop scripts", VersionControlType.WorkingFolder, repository), "Shop", DatabaseDevelopmentModelType.Dedicated);
			// The static data of dbo.Archive and dbo.Legacy, tables the database lacks, is in the
			// folder; dbo.Wards neither side has.
			link.StaticDataTables.Add("dbo.Archive");
			link.StaticDataTables.Add("dbo.Legacy");
			link.StaticDataTables.Add("dbo.Wards");
			Directory.CreateDirectory(Path.Combine(folder, "Data"));
			File.WriteAllText(Path.Combine(folder, "Data", "dbo.Archive.sql"), "INSERT INTO [dbo].[Archive] ([Code]) VALUES (3);\r\n");
			File.WriteAllText(Path.Combine(folder, "Data", "dbo.Legacy.sql"), "INSERT INTO [dbo].[Legacy] ([Code]) VALUES (7);\r\n");
			string[] changeRows = null;
			string[] progressRows = null;
			string[] header = null;
			string[] rowsAfterCommit = null;
			string[] history = null;
			Type engineType = null;
			bool okShown = false;
			bool[] enabledUnchecked = null;
			bool busyWhileCommitting = false;
			string statusAfterCancel = null;
			int cancelledRows = 0;
			List<string> refusal = null;
			string[] offered = null;
			XElement savedOptions = null;
			string[] rowsReopened = null;
			bool tickReopened = false;
			int[] legacyLoad = null;
			string lastRevision = null;

			GuiHostRunner.Run(mainWindow =>
			{
				IbJ service = (IbJ)ServiceManager.Container.Resolve<ISourceControlService>();
				service.LinksFolder = directory;
				service.Link(link);
				GuiSteps.Connect(connectionString);
				GuiSteps.SelectDatabase("Shop");

				((MainForm)mainWindow).FindMenuItem("SourceControl", "Source Control").PerformClick();

				tG document = (tG)ServiceManager.Documents.FindDocument("Source Control - Shop");
				UbQ view = document.View;
				WaitFor(() => view.ChangeRows.Length > 0 && !view.zBz().Visible);
				engineType = document.Controller.SourceControl.GetType();
				changeRows = view.ChangeRows;
				progressRows = view.zBz().Rows;
				header = new[] { view.QBI().SourceLine1, view.QBI().SourceLine2, view.QBI().TargetLine1, view.QBI().TargetLine2 };

				// Commit the table Sales.Orders from the document's actions.
				Control actions = view.Controls.Find("actions", true).Single();
				enabledUnchecked = new[] { "commitButton", "getLatestButton", "undoButton", "refreshButton" }.Select(b => actions.Controls[b].Enabled).ToArray();
				ListView list = (ListView)view.Controls.Find("changesList", true).Single();
				GuiSteps.Tick(list, "Sales.Orders");
				actions.Controls["commentBox"].Text = "Orders table";
				// OK shows when the commit ends; the refresh that follows may hide it before a poll sees it.
				Control okButton = view.zBz().Controls.Find("okButton", true).Single();
				okButton.VisibleChanged += delegate { okShown |= okButton.Visible; };
				((Button)actions.Controls["commitButton"]).PerformClick();
				busyWhileCommitting = !actions.Controls["commitButton"].Enabled && !actions.Controls["refreshButton"].Enabled;
				WaitFor(() => okShown);
				WaitFor(() => !view.ChangeRows.Any(r => r.Contains("Sales.Orders")) && view.ChangeRows.Length > 0 && !document.Controller.IsBusy());
				rowsAfterCommit = view.ChangeRows;
				history = ((rbt)view.Controls.Find("historyView", true).Single()).Revisions;

				// Get Latest brings dbo.Legacy, dbo.Archive and their rows, Sales.vAlpha and Sales.vBeta
				// from the folder, Undo drops the local view.
				GuiSteps.Tick(list, "dbo.Legacy", "dbo.Archive", "Sales.vAlpha", "Sales.vBeta");
				((Button)actions.Controls["getLatestButton"]).PerformClick();
				WaitFor(() => !document.Controller.IsBusy() && StandInFiles.ReadLog(dataFile).Any(c => c.Contains("SET IDENTITY_INSERT [dbo].[Legacy] OFF")));
				List<string> log = StandInFiles.ReadLog(dataFile).ToList();
				legacyLoad = new[] { "CREATE TABLE [dbo].[Legacy]", "CREATE VIEW Sales.vAlpha", "CREATE VIEW Sales.vBeta", "VALUES (3)", "SET IDENTITY_INSERT [dbo].[Legacy] ON", "VALUES (7)", "SET IDENTITY_INSERT [dbo].[Legacy] OFF" }.Select(t => log.FindIndex(c => c.Contains(t))).ToArray();
				GuiSteps.Tick(list, "dbo.CustomerNames");
				((Button)actions.Controls["undoButton"]).PerformClick();
				WaitFor(() => !document.Controller.IsBusy() && StandInFiles.ReadLog(dataFile).Any(c => c.Contains("DROP VIEW [dbo].[CustomerNames]")));

				// Refresh, cancelled as soon as its first task runs.
				IProgressControlPresenter presenter = view.zBz().Presenter;
				presenter.DataSource.ListChanged += delegate
				{
					if (cancelledRows == 0 && presenter.DataSource.Any(t => t.Status == Devart.SytaTor.Controls.TaskState.Running))
					{
						cancelledRows = presenter.DataSource.Count;
						((Button)view.zBz().Controls.Find("cancelButton", true).Single()).PerformClick();
					}
				};
				((Button)actions.Controls["refreshButton"]).PerformClick();
				WaitFor(() => cancelledRows > 0 && !document.Controller.IsBusy());
				statusAfterCancel = ((MainForm)mainWindow).StatusText;

				// Options... stops at the licence check of an unlicensed copy: the shell shows the refusal.
				refusal = GuiSteps.AnswerMessages(texts => ((Button)actions.Controls["optionsButton"]).PerformClick());
				savedOptions = XDocument.Load(Path.Combine(directory, "sclinks.xml")).Root.Element("Link").Element("Options");

				// Behind the check, the form offers the comparison options the document reads: a
				// view whose folder script differs by a comment only is listed until IgnoreComments
				// is ticked; a procedure under a banner comment whose parameter after a ' -- ' literal
				// differs stays listed.
				Directory.CreateDirectory(Path.Combine(folder, "Views"));
				File.WriteAllText(Path.Combine(folder, "Views", "dbo.CustomerNames.sql"), "-- The names\r\nCREATE VIEW dbo.CustomerNames AS SELECT Name FROM dbo.Customers\r\nGO\r\n");
				((Button)actions.Controls["refreshButton"]).PerformClick();
				WaitFor(() => view.ChangeRows.Contains("Changed on both sides: View dbo.CustomerNames Modified") && !document.Controller.IsBusy());
				using (SourceControlDocumentOptionsForm form = new SourceControlDocumentOptionsForm { Options = document.Controller.GetDocument().Options })
				{
					SytaTor.Tests.DataExportImport.GuiHostRun.WhenOpen<SourceControlDocumentOptionsForm>(shown =>
					{
						CheckedListBox list = (CheckedListBox)shown.Controls["schemaOptions"];
						offered = list.Items.Cast<string>().ToArray();
						GuiSteps.Click(list, list.GetItemRectangle(0));
						GuiSteps.Click(list, list.GetItemRectangle(0));
						((Button)shown.AcceptButton).PerformClick();
					});
					form.ShowDialog();
				}
				service.Bgu(link.Id, document.Controller.GetDocument().Options);
				((Button)actions.Controls["refreshButton"]).PerformClick();
				WaitFor(() => !view.ChangeRows.Any(r => r.Contains("dbo.CustomerNames")) && view.ChangeRows.Length > 0 && !document.Controller.IsBusy());

				// The saved tick survives File > Close and opening the document again.
				((MainForm)mainWindow).FindMenuItem("File", "Close").PerformClick();
				((MainForm)mainWindow).FindMenuItem("SourceControl", "Source Control").PerformClick();
				document = (tG)ServiceManager.Documents.FindDocument("Source Control - Shop");
				WaitFor(() => document.View.ChangeRows.Length > 0 && !document.View.zBz().Visible);
				rowsReopened = document.View.ChangeRows;
				tickReopened = document.Controller.GetDocument().Options.SchemaComparisonOptions.GetValue<bool>("IgnoreComments");

				// Commit with nothing ticked.
				((Button)document.View.Controls.Find("commitButton", true).Single()).PerformClick();
				WaitFor(() => ((rbt)document.View.Controls.Find("historyView", true).Single()).Revisions.Length == 2 && !document.Controller.IsBusy());
				lastRevision = ((rbt)document.View.Controls.Find("historyView", true).Single()).Revisions[0];
			});

			Assert.Equal(typeof(HbP), engineType);
			Assert.Contains("Local changes: Table Sales.Orders Added", changeRows);
			// The table dbo.Legacy and its data.
			Assert.Equal(2, changeRows.Count(r => r == "Remote changes: Table dbo.Legacy Deleted"));
			Assert.Contains("Local changes: View dbo.CustomerNames Added", changeRows);
			// dbo.Wards has no change.
			Assert.DoesNotContain(changeRows, r => r.Contains("dbo.Wards"));
			Assert.Equal(new[] { "Loading the database: Success", "Preparing the linked folder: Success", "Reading the linked folder: Success", "Comparing the database with the linked folder: Success", "Comparing the static data: Success" }, progressRows);
			// The server line is the connection's display name (a connection without a name: its server).
			Assert.Equal(new[] { "standin:" + dataFile, "Shop", "Working Folder", folder }, header);
			Assert.True(okShown);
			Assert.DoesNotContain(rowsAfterCommit, r => r.Contains("Sales.Orders"));
			Assert.Contains("Remote changes: Table dbo.Legacy Deleted", rowsAfterCommit);
			Assert.Single(history);
			Assert.Contains("| Orders table | A Tables/Sales.Orders.sql", history[0]);
			// The table Get Latest created gets its rows between IDENTITY_INSERT ON and OFF, after
			// the rows of dbo.Archive, whose folder script has IDENTITY in a comment only; Sales.vAlpha
			// is created before Sales.vBeta, which reads it.
			Assert.DoesNotContain(StandInFiles.ReadLog(dataFile), c => c.Contains("IDENTITY_INSERT [dbo].[Archive]"));
			Assert.Equal(legacyLoad.Where(i => i >= 0).OrderBy(i => i), legacyLoad);
			// With no row checked only Refresh is offered; while an operation runs, nothing.
			Assert.Equal(new[] { true, true, true, true }, enabledUnchecked);
			Assert.True(busyWhileCommitting);
			// Undo took the checked view only.
			Assert.DoesNotContain(StandInFiles.ReadLog(dataFile), c => c.Contains("DROP TABLE [Sales].[Orders]"));
			// A cancelled refresh ends as the others do: no error, the status bar ready.
			Assert.Equal(5, cancelledRows);
			Assert.Equal("Ready", statusAfterCancel);
			// Options... keeps the licence check: an unlicensed copy is refused and the options
			// stay as saved.
			Assert.Single(refusal);
			Assert.StartsWith("No valid licence of ", refusal[0]);
			Assert.Equal(new[] { "IgnoreComments" }, offered);
			Assert.Null(savedOptions);
			Assert.True(tickReopened);
			Assert.DoesNotContain(rowsReopened, r => r.Contains("dbo.CustomerNames"));
			Assert.Contains("Changed on both sides: Procedure Sales.AddOrder Modified", rowsReopened);
			// Commit with nothing ticked checked in the other changes (the database's Sales.AddOrder)
			// and the deletion of the tables the database lacks and of their data; the folder holds
			// neither script.
			Assert.Contains("A Tables/dbo.Customers.sql, D Tables/dbo.Legacy.sql", lastRevision);
			Assert.EndsWith("D Data/dbo.Archive.sql, D Data/dbo.Legacy.sql", lastRevision);
			Assert.Empty(Directory.GetFiles(folder, "dbo.Legacy.sql", SearchOption.AllDirectories));
			Assert.Contains("N' -- ', @CustomerId int /* who */ AS", File.ReadAllText(Path.Combine(folder, "Programmability", "Procedures", "Sales.AddOrder.sql")));
			Assert.Equal("true", (string)XDocument.Load(Path.Combine(directory, "sclinks.xml")).Root.Element("Link").Element("Options").Attribute("IgnoreComments"));
		}
	}
}
