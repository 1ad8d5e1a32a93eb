/*
 * Checks the smaller rules the document job relies on, mostly without a full generation.
 * LoadProject is tested on .ddoc files, with and without a connection given beside them, and
 * ConsoleDocumentationGenerator on a missing project. ProbeCommandLine exposes
 * CommandLineProvider's protected switch handling. The page-file naming helpers,
 * ProgressProvider's counts, SqlLexer's tokens and DependeciesBuilder's linking are tested too.
 * Tests needing services run inside DocumenterHost, the others use the DocumenterTestTree tree
 * directly. FindDatabase walks to the first database of the first server, which in that tree is
 * Shop.
 */
using System;
using System.IO;
using System.Linq;
using Devart.Shell;
using Devart.Shell.Core.CommandLine;
using Devart.SytaTor;
using Devart.SytaTor.Documenter;
using Devart.SytaTor.Documenter.ConsoleMode;
using Devart.SytaTor.Documenter.GenerationManager;
using Devart.SytaTor.Documenter.Model;
using Devart.SytaTor.Documenter.ViewModel;
using Devart.SytaTor.LanguageService;
using Xunit;

namespace SytaTor.Tests.Documenter
{
	/// <summary>
	/// The rules the documenter's jobs rest on: .ddoc project loading, the /permissions switch,
	/// page file names, progress and the T-SQL colouring's tokens.
	/// </summary>
	[Collection("ServiceManager")]
	public class DocumenterRuleTests
	{
		private static string TestFile(string name)
		{
			// CodeBase is a URI, so it goes through Uri.LocalPath to become a file path, and the
			// sample files are read from the Documenter folder beside the test assembly.
			return Path.Combine(Path.GetDirectoryName(new Uri(typeof(DocumenterRuleTests).Assembly.CodeBase).LocalPath), "Documenter", name);
		}

		/// <summary>
		/// A command's parameters and its permissions rule, as SqlDocumenterCommandLine uses them.
		/// </summary>
		private class ProbeCommandLine : CommandLineProvider
		{
			public ProbeCommandLine()
				: base(Constants.SqlProviderId)
			{
			}

			public override string OperationDescription => "Documents.";

			public void LeaveOut(IDocModel model, string member)
			{
				// SetIncludableRecurcive is called with false, which the permissions test relies
				// on to drop the member from the models below the one given.
				SetIncludableRecurcive(model, member, false);
			}

			public void Apply(GenerationOptions options, GenerationModel cover)
			{
				// InitializeOptions runs with an empty model array, so the test sees only what it
				// does to the options and the cover.
				InitializeOptions(options, cover, new DocModel[0]);
			}
		}

		[Fact]
		public void ProjectFileGivesConnectionsOptionsCoverPageAndCheckedNodes()
		{
			DocumenterHost.Run((container, folder) =>
			{
				var checkedNodes = new UidStateCollection();
				DocumenterProject project = null;
				GenerationModel cover = null;

				// project and cover start null and are filled through ref; the final null means no
				// connection is given besides the project's own.
				DocumenterOptionsViewModel.LoadProject(TestFile("project.ddoc"), container, false, "project", checkedNodes, ref project, ref cover, null);

				IDataConnection connection = Assert.Single(project.Connections);
				Assert.Equal("Shop server", connection.Name);
				Assert.Contains("standin:shop.standin", connection.ConnectionSupport.ConnectionString);
				Assert.Equal(FileFormat.Markdown, project.Options.FileFormat);
				Assert.Equal("ShopDocs", project.Options.Output);
				// A relative output path in the project is resolved against the project file's
				// folder, giving that folder plus "out".
				Assert.Equal(Path.Combine(Path.GetDirectoryName(TestFile("project.ddoc")), "out"), project.Options.Path);
				Assert.True(cover.Included);
				Assert.Equal("Shop documentation", cover.Title);
				Assert.Equal("Example Ltd", cover.Copyright);
				// Two node states are stored; the Views node uid, built from Type[Name] segments
				// down the owner chain, reads back as unchecked.
				Assert.Equal(2, checkedNodes.Count);
				Assert.False(checkedNodes.GetState("Root[Project].Servers[Servers].Server[standin].Databases[Databases].Database[Shop].Views[Views]"));
			});
		}

		[Fact]
		public void OlderProjectLayoutReadsServerConnectionStrings()
		{
			DocumenterHost.Run((container, folder) =>
			{
				DocumenterProject project = null;
				GenerationModel cover = null;

				DocumenterOptionsViewModel.LoadProject(TestFile("oldproject.ddoc"), container, false, "old", new UidStateCollection(), ref project, ref cover, null);

				IDataConnection connection = Assert.Single(project.Connections);
				Assert.Equal("old shop", connection.Name);
				// The older layout holds no cover page, so cover stays null.
				Assert.Null(cover);
			});
		}

		[Fact]
		public void ConnectionGivenBesidesTheProjectReplacesItsConnections()
		{
			DocumenterHost.Run((container, folder) =>
			{
				DocumenterProject project = null;
				GenerationModel cover = null;
				// The given connection uses a different data file and name from the project's.
				var given = new DataConnection(new DataConnectionModel(Constants.SqlProviderId, "Data Source=standin:other.standin", "given"));

				DocumenterOptionsViewModel.LoadProject(TestFile("project.ddoc"), container, false, "project", new UidStateCollection(), ref project, ref cover, given);

				// Same checks identity: the given object itself becomes the project's only
				// connection.
				Assert.Same(given, Assert.Single(project.Connections));
			});
		}

		[Fact]
		public void MissingProjectFileFailsWithExitCode30()
		{
			DocumenterHost.Run((container, folder) =>
			{
				var generator = new ConsoleDocumentationGenerator(container, new ProbeCommandLine());

				// A project path that does not exist makes LoadProject throw a
				// CommandLineException that carries the exit code.
				var ex = Assert.Throws<CommandLineException>(() => generator.LoadProject(Path.Combine(folder, "none.ddoc"), null));

				Assert.Equal(30, ex.ExitCode);
			});
		}

		[Fact]
		public void PermissionsLeftOutLeaveNoPermissionsSection()
		{
			DocumenterHost.Run((container, folder) =>
			{
				DocModel root = DocumenterTestTree.Create();
				// If GetDatabasesForDocumentation yields nothing, DefaultIfEmpty falls back to
				// FindDatabase, so the test still targets Shop.
				DocModel database = (DocModel)DocModelUtils.GetDatabasesForDocumentation(root).DefaultIfEmpty(FindDatabase(root)).First();
				// Permissions is left out on the database, and the check below expects it gone
				// from the table page under it.
				new ProbeCommandLine().LeaveOut(database, DocModel.PropertyName.Permissions);

				// Options give no format, and the .html page read below shows that the default
				// writes HTML.
				new DocumentationRunner(container).RunAsync(root, new GenerationOptions { Path = folder, Output = "Docs" }, new ProgressProvider("Generating", new RecordingOutput())).Wait();

				string table = File.ReadAllText(Path.Combine(folder, "Docs", "Servers", "standin", "Databases", "Shop", "Tables", "dbo.Orders.html"));
				Assert.DoesNotContain(DocumenterSR.PropertyNamePermissions, table);
				// The rest of the table page is still written; only the permissions section is
				// gone.
				Assert.Contains("customer", table);
			});
		}

		[Fact]
		public void SwitchesReplaceTheProjectsOptionsAndCoverFields()
		{
			var command = new ProbeCommandLine();
			// Each parsed switch is fed to ReadOption in turn, as the command line does.
			foreach (ICommandLineOption option in ParsedCommandLine.Parse("document", new[] { "/format:pdf", "/output:Shop", "/title:Shop", "/author:Me" }).Options)
				command.ReadOption("document", option);
			var options = new GenerationOptions();
			var cover = new GenerationModel { Title = "Project title", Copyright = "Kept" };

			command.Apply(options, cover);

			Assert.Equal(FileFormat.Pdf, options.FileFormat);
			Assert.Equal("Shop", options.Output);
			Assert.Equal("Shop", cover.Title);
			Assert.Equal("Me", cover.Author);
			Assert.Equal("Kept", cover.Copyright);
		}

		[Fact]
		public void UnknownFormatIsAUsageError()
		{
			var command = new ProbeCommandLine();
			ICommandLineOption option = ParsedCommandLine.Parse("document", new[] { "/format:docx" }).Options.Single();

			// An unknown format value fails in ReadOption with a usage exception, before any
			// generation.
			Assert.Throws<CommandLineUsageException>(() => command.ReadOption("document", option));
		}

		[Fact]
		public void PageFilesFollowTheOwnerChainWithSafeNames()
		{
			DocModel root = DocumenterTestTree.Create();
			DocModel database = FindDatabase(root);
			var tables = database.GetMemberValue<DocModelCollection>("Tables");
			var table = (DocModel)tables.First();
			// The space and the # in the new name each become an underscore in the file name,
			// giving dbo.Order__1.html.
			table.Name = "dbo.Order #1";

			// The HTML name is built with Path.Combine and so uses the platform separator, while
			// the Markdown name uses forward slashes and names a collection page after the
			// collection inside its own folder.
			Assert.Equal(Path.Combine("Servers", "standin", "Databases", "Shop", "Tables", "dbo.Order__1.html"), Devart.SytaTor.Documenter.Utils.Utils.GetHTMLFileName(table));
			Assert.Equal("Servers/standin/Databases/Shop/Tables/Tables.md", Devart.SytaTor.Documenter.Utils.Utils.GetMarkdownFileName(tables));
		}

		[Fact]
		public void ProgressCountsIncludedModelsAndEndsAtOneHundredPercent()
		{
			DocModel root = DocumenterTestTree.Create();
			var output = new RecordingOutput();
			var progress = new ProgressProvider("Generating", output);
			GenerationModel cover = root.GetPropertyValue<GenerationModel>("CoverPage");

			// Processing starts from the servers with the cover passed apart, and each included
			// model counts one step toward MaxValue.
			Devart.SytaTor.Documenter.Utils.Utils.DocModelRecursiveProcessing(root.GetMemberValue<DocModelCollection>("Servers").Cast<IDocModel>(), cover, progress);

			// Cover, server, Databases, Shop, Tables, dbo.Orders, Views, dbo.OrderTotals.
			Assert.Equal(8, progress.MaxValue);
			progress.StartProgress("step");
			// 4 of the 8 steps is 50.00%, written after the step text.
			progress.CurrentValue = 4;
			// FinishProgress writes a last Completed line at 100.00% whatever the current value
			// was.
			progress.FinishProgress();
			Assert.Contains("step 50.00%", output.Lines);
			Assert.Equal("Completed 100.00%", output.Lines.Last());
		}

		[Fact]
		public void LexerSplitsTokensAndStartsLinesWithTheirIndent()
		{
			// The input mixes a keyword, an N-prefixed string with a doubled quote, a line
			// comment, a CRLF and an indented second line.
			var lexer = new SqlLexer("SELECT N'it''s' -- note\r\n  , @x + 1", false);
			var tokens = new System.Collections.Generic.List<SqlToken>();
			while (lexer.NextToken())
				tokens.Add(lexer.CurrentToken);

			// No token holds the CRLF: the comment ends before the line break and the next token
			// is only the two-space indent.
			Assert.Equal(new[] { "SELECT", " ", "N'it''s'", " ", "-- note", "  ", ",", " ", "@x", " ", "+", " ", "1" }, tokens.Select(t => t.Text));
			Assert.Equal(SqlTokenType.Keyword, tokens[0].Type);
			Assert.True(TokenInfo.IsString(tokens[2].Type));
			Assert.Equal(SqlTokenType.Comment, tokens[4].Type);
			Assert.Equal(SqlTokenType.Whitespace, tokens[5].Type);
			// Start.Y counts lines from zero, so 1 is the second line.
			Assert.Equal(1, tokens[5].Start.Y);
			Assert.Equal(SqlTokenType.Variable, tokens[8].Type);
			// ClearStringQuotes strips the N prefix and outer quotes and undoubles the inner
			// quote, so N'it''s' becomes it's.
			Assert.Equal("it's", new Devart.SytaTor.SqlServer.SqlSchemaObjectNameConverter().ClearStringQuotes(tokens[2].Text));
		}

		private class TableViewDependencies : DependeciesBuilder
		{
			/// <summary>
			/// Null goes to the base, and only the Table and View groups are named, enough to link
			/// the two models of the test tree.
			/// </summary>
			public TableViewDependencies()
				: base(null)
			{
				groupNames.Add("Table");
				groupNames.Add("View");
			}
		}

		[Fact]
		public void DependenciesResolveToModelsAndFillUsedBy()
		{
			DocModel root = DocumenterTestTree.Create();
			DocModel database = FindDatabase(root);
			var table = (DocModel)database.GetMemberValue<DocModelCollection>("Tables").First();
			// The table has no UsedBy member of its own, so one is added for Build to fill.
			table.AddMember(new IncludableProperty(DependeciesBuilder.UsedByMember, null, PresentationType.UsingList, true, "Used By"));
			var view = (DocModel)database.GetMemberValue<DocModelCollection>("Views").First();
			var missing = new DocModelIdentifier { ObjectType = "Table", Name = "dbo.Gone" };
			// The table name is given in upper case to show the lookup ignores case; dbo.Gone
			// matches no model.
			view.GetMember(DependeciesBuilder.DependsOnMember).Value = new object[] { new DocModelIdentifier { ObjectType = "Table", Name = "DBO.ORDERS" }, missing };

			new TableViewDependencies().Build(database);

			// A resolved identifier is replaced by the table model itself, while the unmatched one
			// is kept unchanged in its place.
			Assert.Equal(new object[] { table, missing }, (System.Collections.Generic.IEnumerable<object>)view.GetMember(DependeciesBuilder.DependsOnMember).Value);
			// Build also writes the reverse link, listing the view in the table's UsedBy.
			Assert.Equal(new IDocModel[] { view }, (System.Collections.Generic.IEnumerable<IDocModel>)table.GetMember(DependeciesBuilder.UsedByMember).Value);
		}

		private static DocModel FindDatabase(DocModel root)
		{
			var server = (DocModel)root.GetMemberValue<DocModelCollection>("Servers").First();
			return (DocModel)server.GetMemberValue<DocModelCollection>("Databases").First();
		}
	}
}
