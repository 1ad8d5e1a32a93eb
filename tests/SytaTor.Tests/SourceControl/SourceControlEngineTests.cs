/*
 * Drives the source-control engine end to end against a copied shop.standin database and a
 * temporary working folder. Each test writes scripts into the folder, builds a link for a workflow
 * and runs steps on an engine inside the command-line host. It then checks the engine's change
 * lists, the files left in the folder, the revision log and the SQL the database received. The
 * fixture gives every test its own temporary directory holding repository/Shop and its own copy of
 * the data file, and Dispose removes the directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Devart.Shell;
using Devart.Shell.IDE;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.SourceControl;
using Devart.SytaTor.VersionControl;
using SytaTor.Tests.Data;
using SytaTor.Tests.Shell;
using Xunit;

namespace SytaTor.Tests.SourceControl
{
	/// <summary>
	/// The source-control engine (023) with the SQL Server plug-in (024) as the hosts load them:
	/// a database of the stand-in (shop.standin) linked to a working folder; refresh,
	/// commit, get latest and undo, static data.
	/// </summary>
	[Collection("ServiceManager")]
	public class SourceControlEngineTests : IDisposable
	{
		/// <summary>
		/// Unique root per test instance; it is also the service's LinksFolder, so the links file
		/// is deleted with it.
		/// </summary>
		private readonly string directory;
		/// <summary>
		/// The working-folder repository path given to the link's RepositoryInfo.
		/// </summary>
		private readonly string repository;
		/// <summary>
		/// repository/Shop, where the scripts are read and written.
		/// </summary>
		private readonly string folder;
		/// <summary>
		/// Copied data file; its query log is what Log returns.
		/// </summary>
		private readonly string dataFile;

		public SourceControlEngineTests()
		{
			// A new Guid in N format keeps the directories of parallel runs apart.
			directory = Path.Combine(Path.GetTempPath(), "sytator-sourcecontrol-" + Guid.NewGuid().ToString("N"));
			repository = Path.Combine(directory, "repository");
			folder = Path.Combine(repository, "Shop");
			Directory.CreateDirectory(folder);
			dataFile = StandInFiles.Copy("shop.standin", "SourceControl");
		}

		public void Dispose()
		{
			try
			{
				// An IOException while deleting is swallowed, so a file still held open does not
				// fail the test; the directory is then left behind.
				Directory.Delete(directory, true);
			}
			catch (IOException)
			{
			}
		}

		private void WriteScript(string relative, string text)
		{
			string path = Path.Combine(folder, relative);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			// Each script gets a GO line after its text.
			File.WriteAllText(path, text + Environment.NewLine + "GO" + Environment.NewLine);
		}

		/// <summary>
		/// The folder differs from the database: dbo.Customers has no Name column there, and
		/// dbo.Legacy is only there.
		/// </summary>
		private void WriteDifferentFolder()
		{
			// These two files give Refresh one changed table and one folder-only table; every
			// other database object has no script here.
			WriteScript(Path.Combine("Tables", "dbo.Customers.sql"), "CREATE TABLE [dbo].[Customers] (\r\n  [Id] int IDENTITY NOT NULL,\r\n  PRIMARY KEY ([Id])\r\n)");
			WriteScript(Path.Combine("Tables", "dbo.Legacy.sql"), "CREATE TABLE [dbo].[Legacy] (\r\n  [Code] int NOT NULL\r\n)");
		}

		private DatabaseToVersionControlLink CreateLink(DatabaseDevelopmentModelType workflow)
		{
			// Every call makes a new link id, pointing at the copied data file and at the
			// repository directory as a WorkingFolder repository.
			return new DatabaseToVersionControlLink(Guid.NewGuid(), new DataConnectionModel(Constants.SqlProviderId, "Data Source=standin:" + dataFile + ";Initial Catalog=Shop"), "Shop", new RepositoryInfo("Shop scripts", VersionControlType.WorkingFolder, repository), "Shop", workflow);
		}

		/// <summary>
		/// Starts the command-line host as the launcher does after a valid licence and runs the
		/// steps with an engine of the link, as the source-control document makes it.
		/// </summary>
		private void RunEngine(DatabaseToVersionControlLink link, Action<Nbk> steps)
		{
			string output, error;
			CommandLineRun.Run(new[] { "/?" }, out output, out error, host =>
			{
				IbJ service = (IbJ)ServiceManager.Container.Resolve<ISourceControlService>();
				// LinksFolder is set before Link, so the links file stays inside this test's
				// directory.
				service.LinksFolder = directory;
				service.Link(link);
				// GetOptions looks up options by the link's id; the session pairs them with a
				// DocumentLink of the same link.
				VbK session = new VbK(new DocumentLink(link), service.GetOptions(link.Id, ServiceManager.Container));
				// Dedicated links get HbP and any other workflow L7, both used through Nbk; the
				// using disposes the engine once the steps return, still inside the host callback.
				using (Nbk engine = link.WorkflowType == DatabaseDevelopmentModelType.Dedicated ? (Nbk)new HbP(ServiceManager.Container, session) : new L7(ServiceManager.Container, session))
				{
					steps(engine);
				}
			});
		}

		private static string[] Names(IEnumerable<qP> items)
		{
			// Items become Type:Schema.Name, or Type:Name without a schema, sorted ordinally, so
			// assertions ignore engine order; a view CustomerNames in dbo becomes
			// View:dbo.CustomerNames.
			return items.Select(i => i.ObjectType + ":" + (string.IsNullOrEmpty(i.SchemaName) ? i.Name : i.SchemaName + "." + i.Name)).OrderBy(n => n, StringComparer.Ordinal).ToArray();
		}

		private List<string> Log()
		{
			return StandInFiles.ReadLog(dataFile);
		}

		[Fact]
		public void RefreshSortsTheDifferencesIntoLocalRemoteAndChangedItems()
		{
			WriteDifferentFolder();
			ProgressRecorder progress = new ProgressRecorder();

			RunEngine(CreateLink(DatabaseDevelopmentModelType.Dedicated), engine =>
			{
				// The recorder goes to Gv9 before the refresh; its fields are read after RunEngine
				// returns.
				engine.Gv9(progress);
				engine.RefreshAsync().Wait();

				// Expected contents: mgB holds the objects only the database has, dgc the
				// folder-only Legacy, Lgh the Customers table both sides have in different forms.
				Assert.Equal(new[] { "ApplicationRole:reporting", "DatabaseRole:auditors", "Procedure:Sales.AddOrder", "Schema:Sales", "Table:Sales.Orders", "User:clerk", "View:dbo.CustomerNames" }, Names(engine.Changes.mgB()));
				Assert.Equal(new[] { "Table:dbo.Legacy" }, Names(engine.Changes.dgc()));
				Assert.Equal(new[] { "Table:dbo.Customers" }, Names(engine.Changes.Lgh()));
				Assert.Equal("Modified", engine.Changes.Lgh()[0].ChangeType);
				// The comparison ran with the source-control options plus IgnoreObjectTypeFilter.
				Assert.True(engine.Session.Options.SchemaComparisonOptions.GetValue<bool>("QuoteObjectNames"));
			});

			Assert.Equal(DU.Refresh, progress.Operation);
			// Tasks holds the list from the last OnPrepareTasks call, here the refresh's four
			// tasks in order.
			Assert.Equal(new[] { hj.RefreshRepository, hj.StartSourceFolderVerifying, hj.VerifySourceFolder, hj.Compare }, progress.Tasks);
			Assert.Equal(Devart.SytaTor.Controls.TaskState.Success, progress.LastRootState);
		}

		[Fact]
		public void SharedWorkflowRefreshesWithTheSharedComparison()
		{
			WriteDifferentFolder();
			ProgressRecorder progress = new ProgressRecorder();

			RunEngine(CreateLink(DatabaseDevelopmentModelType.Shared), engine =>
			{
				// RunEngine built L7 because the workflow is not Dedicated.
				Assert.IsType<L7>(engine);
				engine.Gv9(progress);
				engine.RefreshAsync().Wait();
				Assert.Equal(new[] { "Table:dbo.Legacy" }, Names(engine.Changes.dgc()));
			});

			// The shared refresh lists ThreeWayCompare, where the dedicated refresh lists Compare.
			Assert.Contains(hj.ThreeWayCompare, progress.Tasks);
		}

		[Fact]
		public void CommitWritesAScriptPerObjectAndARevisionLine()
		{
			WriteDifferentFolder();
			// The revision log lives inside the linked folder.
			string revisions = Path.Combine(folder, WorkingFolderClient.RevisionLogName);

			RunEngine(CreateLink(DatabaseDevelopmentModelType.Dedicated), engine =>
			{
				engine.RefreshAsync().Wait();
				// A task string that starts with the number 123; the revision line later shows it
				// as associate #123.
				engine.Session.WorkItem.TaskString = "123 fix";
				// Commits every change: database-only objects are written, Customers is rewritten
				// and the folder-only Legacy script is deleted, as the file checks confirm.
				engine.CommitAsync(engine.Changes.All, "Orders and security").Wait();

				Assert.Empty(engine.Changes.All);
				engine.RefreshAsync().Wait();
				// A fresh refresh after the commit finds no differences, so the written scripts
				// match the database.
				Assert.Empty(engine.Changes.All);
			});

			Assert.True(File.Exists(Path.Combine(folder, "Tables", "Sales.Orders.sql")));
			Assert.False(File.Exists(Path.Combine(folder, "Tables", "dbo.Legacy.sql")));
			// The rewritten Customers script now carries the Name column from the database.
			Assert.Contains("[Name] nvarchar(100) NOT NULL", File.ReadAllText(Path.Combine(folder, "Tables", "dbo.Customers.sql")));
			Assert.StartsWith("CREATE VIEW dbo.CustomerNames", File.ReadAllText(Path.Combine(folder, "Views", "dbo.CustomerNames.sql")));
			Assert.StartsWith("CREATE PROCEDURE Sales.AddOrder", File.ReadAllText(Path.Combine(folder, "Programmability", "Procedures", "Sales.AddOrder.sql")));
			// The principals' scripts hold the permissions read (CONNECT comes with the user).
			string clerk = File.ReadAllText(Path.Combine(folder, "Security", "Users", "clerk.sql"));
			Assert.Contains("GRANT SELECT ON [dbo].[Customers] TO [clerk]", clerk);
			// A column-level DENY is scripted with its column list.
			Assert.Contains("DENY UPDATE ([Total]) ON [Sales].[Orders] TO [clerk]", clerk);
			Assert.DoesNotContain("CONNECT", clerk);
			Assert.Contains("GRANT EXECUTE ON [Sales].[AddOrder] TO [auditors]", File.ReadAllText(Path.Combine(folder, "Security", "Roles", "auditors.sql")));
			string[] lines = File.ReadAllLines(revisions);
			// One commit gives one line: revision r1, the work item, the message, then A, M and D
			// entries for the added, modified and deleted files.
			Assert.Single(lines);
			Assert.StartsWith("r1 | ", lines[0]);
			Assert.Contains("| associate #123 | Orders and security | ", lines[0]);
			Assert.Contains("A Tables/Sales.Orders.sql", lines[0]);
			Assert.Contains("M Tables/dbo.Customers.sql", lines[0]);
			Assert.Contains("D Tables/dbo.Legacy.sql", lines[0]);
		}

		[Fact]
		public void GetLatestRunsTheFolderScriptsOnTheDatabaseAndUndoDropsALocalObject()
		{
			WriteDifferentFolder();
			ICollection<ISchemaComparisonObject> result = null;

			RunEngine(CreateLink(DatabaseDevelopmentModelType.Dedicated), engine =>
			{
				engine.RefreshAsync().Wait();
				// Folder-only and changed items together are applied to the database; Result
				// blocks until GetLatestAsync finishes.
				List<qP> remote = engine.Changes.dgc().Concat(engine.Changes.Lgh()).ToList();
				result = engine.GetLatestAsync(remote, DU.GetLatest).Result;
				Assert.Empty(engine.Changes.dgc());

				// Undoing the database-only view drops it from the database, bringing it in line
				// with the folder that lacks it.
				qP view = engine.Changes.mgB().Single(i => i.ObjectType == "View");
				engine.UndoAsync(new[] { view }).Wait();
			});

			// ToString gives Type schema.name: state; sorting makes the check ignore result order.
			Assert.Equal(new[] { "Table dbo.Customers: Different", "Table dbo.Legacy: SourceOnly" }, result.Select(r => r.ToString()).OrderBy(s => s).ToArray());
			string log = string.Join("\n", Log());
			// USE [Shop] shows the scripts ran in the linked database.
			Assert.Contains("USE [Shop]", log);
			// Taking the folder version of Customers removes the Name column the folder lacks.
			Assert.Contains("ALTER TABLE [dbo].[Customers] DROP COLUMN [Name]", log);
			Assert.Contains("CREATE TABLE [dbo].[Legacy] (", log);
			Assert.Contains("DROP VIEW [dbo].[CustomerNames]", log);
			// The undo only drops the view; the other local objects stay.
			Assert.DoesNotContain("DROP TABLE [Sales].[Orders]", log);
		}

		[Fact]
		public void StaticDataTablesGetADataScriptOnCommitAndAreLoadedOnGetLatest()
		{
			DatabaseToVersionControlLink link = CreateLink(DatabaseDevelopmentModelType.Dedicated);
			// Both tables are marked as static data by name before the engine starts.
			link.StaticDataTables.Add("dbo.Legacy");
			link.StaticDataTables.Add("dbo.Customers");
			// dbo.Legacy, with an identity column, and its data are only in the folder.
			WriteScript(Path.Combine("Tables", "dbo.Legacy.sql"), "CREATE TABLE [dbo].[Legacy] (\r\n  [Code] int IDENTITY NOT NULL\r\n)");
			WriteScript(Path.Combine("Data", "dbo.Legacy.sql"), "INSERT INTO [dbo].[Legacy] ([Code]) VALUES (7);");

			RunEngine(link, engine =>
			{
				engine.RefreshAsync().Wait();
				// Exactly one data item is among mgB: the data of Customers, which has no data
				// script in the folder yet.
				qP data = engine.Changes.mgB().Single(i => i.bTS() == ComparisonObjectType.Data);
				Assert.Equal(SourceControlComparisonState.LocalChangedRemoteUnlinked, data.GO());
				engine.CommitAsync(new[] { data }, "Countries data").Wait();
				// Get Latest applies the folder-only items together with the data item just
				// committed.
				engine.GetLatestAsync(engine.Changes.dgc().Concat(new[] { data }).ToList(), DU.GetLatest).Wait();
			});

			string script = File.ReadAllText(Path.Combine(folder, "Data", "dbo.Customers.sql"));
			// One INSERT per row, Id 1 then 2, each with an N literal; the apostrophe in O'Brien
			// is doubled.
			Assert.Equal("INSERT INTO [dbo].[Customers] ([Id], [Name]) VALUES (1, N'Alice');" + Environment.NewLine + "INSERT INTO [dbo].[Customers] ([Id], [Name]) VALUES (2, N'O''Brien');" + Environment.NewLine, script);
			Assert.Contains("A Data/dbo.Customers.sql", File.ReadAllText(Path.Combine(folder, WorkingFolderClient.RevisionLogName)));
			List<string> log = Log();
			// The DELETE's index splits the log: constraints off and triggers disabled must come
			// before it, constraints checked again after it; delete > 0 also rules out a missing
			// DELETE.
			int delete = log.FindIndex(l => l.Contains("DELETE FROM [dbo].[Customers]"));
			Assert.True(delete > 0);
			Assert.Contains("ALTER TABLE [dbo].[Customers] NOCHECK CONSTRAINT ALL", string.Join("\n", log.Take(delete)));
			Assert.Contains("DISABLE TRIGGER ALL ON [dbo].[Customers]", string.Join("\n", log.Take(delete)));
			Assert.Contains("ALTER TABLE [dbo].[Customers] CHECK CONSTRAINT ALL", string.Join("\n", log.Skip(delete)));
			// The identity values go in between IDENTITY_INSERT ON and OFF.
			int on = log.FindIndex(l => l.Contains("SET IDENTITY_INSERT [dbo].[Customers] ON"));
			Assert.True(on > delete && on < log.FindIndex(l => l.Contains("VALUES (1, N'Alice')")));
			Assert.True(log.FindIndex(l => l.Contains("SET IDENTITY_INSERT [dbo].[Customers] OFF")) > log.FindIndex(l => l.Contains("VALUES (2, N'O''Brien')")));
			// dbo.Legacy, which Get Latest created, is loaded first, its rows between IDENTITY_INSERT ON and OFF.
			int[] order = new[] { "CREATE TABLE [dbo].[Legacy]", "SET IDENTITY_INSERT [dbo].[Legacy] ON", "VALUES (7)", "SET IDENTITY_INSERT [dbo].[Legacy] OFF", "DELETE FROM [dbo].[Customers]" }.Select(t => log.FindIndex(l => l.Contains(t))).ToArray();
			Assert.Equal(order.Where(i => i >= 0).OrderBy(i => i), order);
		}

		[Fact]
		public void RefreshFailsOnAScriptThatCreatesNothingAndReportsTheError()
		{
			// A script that only alters a table creates no object.
			WriteScript(Path.Combine("Tables", "dbo.Broken.sql"), "ALTER TABLE [dbo].[Broken] ADD [Code] int");
			ProgressRecorder progress = new ProgressRecorder();
			Exception error = null;

			RunEngine(CreateLink(DatabaseDevelopmentModelType.Dedicated), engine =>
			{
				engine.Gv9(progress);
				// Wait wraps the failure in an AggregateException, so the engine's own exception
				// is its InnerException.
				error = Record.Exception(() => engine.RefreshAsync().Wait());
				// The failed refresh leaves the change lists empty.
				Assert.Empty(engine.Changes.All);
			});

			Assert.IsType<InvalidDataException>(error.InnerException);
			Assert.Contains("dbo.Broken", error.InnerException.Message);
			Assert.Equal(Devart.SytaTor.Controls.TaskState.Error, progress.LastRootState);
		}

		[Fact]
		public void ACommitMessageWhoseWorkItemIsNoNumberKeepsNoWorkItem()
		{
			string revisions = Path.Combine(folder, WorkingFolderClient.RevisionLogName);

			RunEngine(CreateLink(DatabaseDevelopmentModelType.Dedicated), engine =>
			{
				engine.RefreshAsync().Wait();
				// Only a leading number names a work item; "Fix 123" leaves the task as it was.
				engine.Session.WorkItem.TaskString = "Fix 123";
				Assert.Equal(0, engine.Session.WorkItem.TaskId);
				// Only table items are committed, so no view script is written.
				engine.CommitAsync(engine.Changes.mgB().Where(i => i.ObjectType == "Table").ToList(), "Tables").Wait();
			});

			string line = File.ReadAllLines(revisions).Single();
			// With no work item the revision line shows - in its place.
			Assert.Contains("| - | Tables | ", line);
			Assert.Contains("A Tables/dbo.Customers.sql", line);
			Assert.DoesNotContain("Views/", line);
		}

		/// <summary>
		/// Records the progress the engine reports.
		/// </summary>
		private sealed class ProgressRecorder : EM
		{
			/// <summary>
			/// The operation of the last OnPrepareTasks call.
			/// </summary>
			public DU Operation;
			/// <summary>
			/// Empty until a task list is prepared.
			/// </summary>
			public hj[] Tasks = new hj[0];
			public Devart.SytaTor.Controls.TaskState LastRootState;

			public void OnPrepareTasks(DU sourceControlOperation, IEnumerable<v5> tasks)
			{
				Operation = sourceControlOperation;
				// Kinds are copied at once, so the sequence passed in is not enumerated again
				// later.
				Tasks = tasks.Select(t => t.Kind).ToArray();
			}

			public void OnTaskProgress(v5 task)
			{
				// Only tasks whose HTd() is null update LastRootState, so it ends as the last
				// state reported for such a task.
				if (task.HTd() == null)
				{
					LastRootState = task.MTI();
				}
			}
		}
	}
}
