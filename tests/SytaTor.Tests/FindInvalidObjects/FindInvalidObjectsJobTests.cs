/*
 * Runs the invalid-object search against copies of .standin data files and checks what it reports,
 * how it reaches the objects and what it logs. RunHost starts the command-line host and runs the
 * given action while it is up. Find opens a connection to database Db, asks the connection
 * provider for every object type and runs the strategy, which posts results into Progress. The
 * tests check the reported models, their error positions and navigation models, the order of
 * queries in the data file's log, the command-line output, and the fix script on the clipboard.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.FindInvalidObjects;
using Devart.SytaTor.FindInvalidObjects.Interfaces;
using Devart.SytaTor.FindInvalidObjects.Models;
using SytaTor.Tests.Data;
using Xunit;

namespace SytaTor.Tests.FindInvalidObjects
{
	/// <summary>
	/// Find Invalid Objects (012) run from the command-line host, as the launcher starts it after a
	/// valid licence, against the SQL Server stand-in (Data/findinvalidobjects.standin).
	/// </summary>
	[Collection("ServiceManager")]
	public class FindInvalidObjectsJobTests
	{
		private const string DataFile = "findinvalidobjects.standin";

		/// <summary>
		/// Collects what the strategy posts.
		/// </summary>
		internal sealed class Progress : IFindInvalidObjectProgress
		{
			public readonly List<InvalidObjectModel> Found = new List<InvalidObjectModel>();
			public readonly List<string> Steps = new List<string>();
			public readonly List<Exception> Errors = new List<Exception>();

			/// <summary>
			/// The token is never cancelled, so the search always runs to the end.
			/// </summary>
			public CancellationToken CancellationToken => CancellationToken.None;

			public int CurrentValue { get; set; }

			public int MaxValue { get; set; } = 100;

			public int StartValue { get; set; }

			public void StartProgress(string text) => Steps.Add(text);

			public void FinishProgress()
			{
			}

			public void SetMessage(string message)
			{
			}

			/// <summary>
			/// Exceptions the strategy posts are kept in Errors so tests can assert that none
			/// occurred.
			/// </summary>
			public void SetMessage(Exception exception) => Errors.Add(exception);

			public void SetMessage(string step, InvalidObjectModel invalidObject)
			{
				// An object is added only on its first report, so later posts of the same model
				// keep its first position.
				if (!Found.Contains(invalidObject))
				{
					Found.Add(invalidObject);
				}
			}
		}

		/// <summary>
		/// Starts the command-line host (which loads the modules beside the program), runs the
		/// action with it running, and ends it.
		/// </summary>
		internal static int RunHost(string[] args, out string output, out string error, Action afterStart = null)
		{
			// The parameterless action is wrapped to take the host argument Run expects; a null
			// action stays null.
			return SytaTor.Tests.Shell.CommandLineRun.Run(args, out output, out error, afterStart == null ? null : (Action<global::CommandLine.CommandLineHost>)(host => afterStart()));
		}

		internal static IDataConnectionSupport Connect(string dataFile)
		{
			// The connection is opened here and returned already open.
			IDataConnectionSupport connection = new DataConnection(new DataConnectionModel(Constants.SqlProviderId, "Data Source=standin:" + dataFile + ";Initial Catalog=Db")).ConnectionSupport;
			connection.Open();
			return connection;
		}

		internal static List<InvalidObjectModel> Find(string dataFile, out Progress progress)
		{
			IIocContainer container = ServiceManager.GetContainer(Constants.SqlProviderId);
			IDataConnectionSupport connection = Connect(dataFile);
			// Every object type the provider reports is searched.
			IList<string> types = container.Resolve<IFindInvalidObjectConnectionProvider>().GetObjectTypes().ToList();
			progress = new Progress();
			// The search covers only database Db, with a new TextCache for each run.
			container.Resolve<IFindInvalidObjectStrategy>().Find(container, progress, new FindInvalidObjectParameters(connection, new List<string> { "Db" }, types), new TextCache());
			return progress.Found;
		}

		[Fact]
		public void FindsTheBrokenViewTheStaleProcedureAndTheBrokenSynonym()
		{
			string dataFile = StandInFiles.Copy(DataFile);
			List<InvalidObjectModel> found = null;
			Progress progress = null;
			// /? only prints help, so the host starts and runs the action with no other job.
			RunHost(new[] { "/?" }, out _, out _, () => found = Find(dataFile, out progress));

			Assert.Empty(progress.Errors);
			// The reported order is view, procedure, synonym.
			Assert.Equal(new[] { "[Db].[dbo].[vBroken]", "[Db].[dbo].[pStale]", "[Db].[dbo].[sBroken]" }, found.Select(f => f.FullName));

			InvalidObjectModel view = found[0];
			Assert.Equal("View", view.Type);
			Assert.Equal("Db", view.FullNameParts["database"]);
			Assert.Equal("dbo", view.FullNameParts["schema"]);
			Assert.Equal("vBroken", view.FullNameParts["object"]);
			InvalidObjectError error = Assert.Single(view.Errors);
			Assert.Equal("Invalid object name 'dbo.Missing'.", error.Message);
			Assert.Equal("dbo.Missing", error.BrokenObjectName);
			Assert.Equal("Missing", error.BrokenObjectNameParts["name"]);
			// "FROM dbo.Missing m" is the fourth line; the name starts after "FROM ".
			Assert.Equal(new System.Drawing.Point(5, 3), error.Position.Start);
			// Positions use zero-based columns and lines: the name runs from column 5 to 16 on the
			// fourth line, 11 characters, the length of "dbo.Missing".
			Assert.Equal(new System.Drawing.Point(16, 3), error.Position.End);
			// The model to navigate to: the view below its schema and database.
			Assert.NotNull(view.DbObjectModel);
			Assert.Equal("vBroken", view.DbObjectModel.Name);
			Assert.Equal(DbObjectType.View, view.DbObjectModel.ObjectType);
			Assert.Equal("dbo", view.DbObjectModel.Parent.Object.Name);
			Assert.Equal("Db", view.DbObjectModel.Parent.Parent.Object.Name);

			InvalidObjectModel procedure = found[1];
			Assert.Equal("Procedure", procedure.Type);
			error = Assert.Single(procedure.Errors);
			Assert.Equal("Invalid object name 'dbo.OldOrders'.", error.Message);
			// In the procedure the broken name starts at column 14 of the fourth line.
			Assert.Equal(new System.Drawing.Point(14, 3), error.Position.Start);

			InvalidObjectModel synonym = found[2];
			Assert.Equal("Synonym", synonym.Type);
			error = Assert.Single(synonym.Errors);
			Assert.Equal("dbo.Gone", error.BrokenObjectName);
			// SourceText holds the synonym's whole CREATE statement.
			Assert.Equal("CREATE SYNONYM [dbo].[sBroken] FOR dbo.Gone;", synonym.SourceText);

			// Each module was refreshed in a transaction that is rolled back.
			List<string> log = StandInFiles.ReadLog(dataFile);
			string refresh = Assert.Single(log, c => c.Contains("sp_refreshsqlmodule @name = '[Db].[dbo].[pStale]'"));
			Assert.Contains("BEGIN TRANSACTION", refresh);
			Assert.Contains("ROLLBACK TRANSACTION", refresh);
			// Valid modules are refreshed too and simply not reported, while vBroken never goes
			// through sp_refreshsqlmodule.
			Assert.Contains(log, c => c.Contains("sp_refreshsqlmodule @name = '[Db].[dbo].[vGood]'"));
			Assert.DoesNotContain(log, c => c.Contains("sp_refreshsqlmodule @name = '[Db].[dbo].[vBroken]'"));
		}

		[Fact]
		public void BrokenTriggerGetsItsModelThroughTheNavigationReaders()
		{
			string dataFile = StandInFiles.Copy("findinvalidobjects-trigger.standin");
			List<InvalidObjectModel> found = null;
			Progress progress = null;
			RunHost(new[] { "/?" }, out _, out _, () => found = Find(dataFile, out progress));

			Assert.Empty(progress.Errors);
			// This data file gives exactly one invalid object, the trigger.
			InvalidObjectModel trigger = Assert.Single(found);
			Assert.Equal("Trigger", trigger.Type);
			// The navigation model is the SQL Server trigger model, with the schema and then the
			// database as its parents.
			Assert.IsType<Devart.SytaTor.DbObjectModels.SqlServer.SqlTriggerModel>(trigger.DbObjectModel);
			Assert.Equal("trOrders", trigger.DbObjectModel.Name);
			Assert.Equal("dbo", trigger.DbObjectModel.Parent.Object.Name);
			Assert.Equal("Db", trigger.DbObjectModel.Parent.Parent.Object.Name);
			// The readers ran in their order: server, databases, then the database's schemas and
			// triggers.
			List<string> log = StandInFiles.ReadLog(dataFile);
			int server = log.FindIndex(c => c.Contains("SERVERPROPERTY('ProductLevel')"));
			int databases = log.FindIndex(c => c.Contains("FROM sys.databases AS db"));
			int schemas = log.FindIndex(c => c.Contains("FROM sys.schemas s"));
			int triggers = log.FindIndex(c => c.Contains("FROM sys.triggers t"));
			// The failure message dumps the whole log so a wrong order can be seen.
			Assert.True(server >= 0 && server < databases && databases < schemas && schemas < triggers, string.Join("\n", log));
		}

		[Fact]
		public void CommandLineWritesTheInvalidObjects()
		{
			string dataFile = StandInFiles.Copy(DataFile);

			// With /findinvalidobjects the results go to standard output, one per line, named by
			// schema and object without the database.
			int exitCode = RunHost(new[] { "/findinvalidobjects", "/connection:Data Source=standin:" + dataFile + ";Initial Catalog=Db" }, out string output, out string error);

			Assert.True(exitCode == 0, error);
			// Splitting on both CR and LF and removing empty entries yields the lines whatever
			// newline form is written.
			Assert.Equal(new[] { "[dbo].[vBroken]", "[dbo].[pStale]", "[dbo].[sBroken]" }, output.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
		}

		[Fact]
		public void FixScriptGoesToTheClipboard()
		{
			string dataFile = StandInFiles.Copy(DataFile);
			string script = null;
			RunHost(new[] { "/?" }, out _, out _, () =>
			{
				List<InvalidObjectModel> found = Find(dataFile, out Progress progress);
				// A second open connection is made for the script generator.
				IDataConnectionSupport connection = Connect(dataFile);
				IFixScriptGenerator generator = ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<IFixScriptGenerator>();
				Exception failure = null;
				// Clipboard calls need a single-threaded apartment, so the work runs on a new STA
				// thread; its exception is caught there and asserted after Join, because an
				// exception on that thread would not reach the test.
				var thread = new Thread(() =>
				{
					try
					{
						// Only the first found object, vBroken, goes into the script.
						generator.AlterScriptToClipboard(connection, found.Take(1));
						script = Clipboard.GetText();
					}
					catch (Exception ex)
					{
						failure = ex;
					}
				});
				thread.SetApartmentState(ApartmentState.STA);
				thread.Start();
				thread.Join();
				Assert.Null(failure);
			});

			// Line endings are normalized so the first line can be compared exactly.
			string[] lines = script.Replace("\r\n", "\n").Split('\n');
			Assert.Equal("USE Db;", lines[0]);
			Assert.Contains("-- Alter View: dbo.vBroken", lines);
			Assert.Contains("-- Invalid object name 'dbo.Missing'.", script);
			Assert.Contains("ALTER VIEW dbo.vBroken", script);
			// The script alters the existing view and never recreates it.
			Assert.DoesNotContain("CREATE VIEW", script);
		}
	}
}
