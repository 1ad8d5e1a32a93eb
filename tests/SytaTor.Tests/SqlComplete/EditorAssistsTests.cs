/*
 * Checks the editor assists of a SQL document: parameter info, matching-block highlighting and the
 * smart tag. The first test opens real documents through the open-document provider inside a GUI
 * host. It simulates key presses by reflection and reads the tip, the highlight marks and the
 * smart tag's rewritten text. The other tests call the SQL Server generators and the highlight
 * container directly, using hand-built declarations and lexed token lists. ScriptProcedure and
 * Highlight each build a fresh IocContainer that holds only the registrations those generators
 * need, so no state is shared between tests.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.LanguageService;
using Devart.SytaTor.SqlComplete.Core;
using Devart.SytaTor.SqlComplete.Core.Contexts;
using Devart.SytaTor.SqlComplete.Core.Features.Common.Generators;
using Devart.SytaTor.SqlComplete.Core.Features.Highlight;
using Devart.SytaTor.SqlComplete.Core.Features.ParameterInfo;
using Devart.SytaTor.SqlComplete.Core.Features.SmartTag;
using Devart.SytaTor.SqlComplete.Core.SqlServer.Features;
using Devart.SytaTor.SqlServer;
using SytaTor.Tests.Data;
using SytaTor.Tests.FindInvalidObjects;
using SytaTor.Tests.Gui;
using Xunit;

namespace SytaTor.Tests.SqlComplete
{
	/// <summary>
	/// 025: the editor assists of a SQL document on the SQL Server stand-in, and their SQL Server
	/// parts (parameter info's result text, the blocks highlighted together, the smart tag's script).
	/// </summary>
	[Collection("ServiceManager")]
	public class EditorAssistsTests
	{
		/// <summary>
		/// Token indexes count tokens without whitespace, as the highlight tests assume: IF is 0,
		/// the first BEGIN 4, the SELECT after it 5, the TRY after the second BEGIN 10 and the
		/// CATCH after the third BEGIN 16.
		/// </summary>
		private const string Script = "IF @a = 1 BEGIN SELECT 1 END ELSE BEGIN TRY SELECT 2 END TRY BEGIN CATCH SELECT 3 END CATCH";

		[Fact]
		public void ADocumentShowsParameterInfoHighlightsBlocksAndOffersTheSmartTag()
		{
			string dataFile = StandInFiles.Copy("sqlcomplete.standin", "SqlComplete");
			var connection = new DataConnectionModel(Constants.SqlProviderId, "Data Source=standin:" + dataFile + ";Initial Catalog=Db");
			// These locals are written inside the GUI callback and asserted after it returns; the
			// null and -1 starting values make the asserts fail if the callback never reached a
			// step.
			string tip = null;
			int tipsAfterClose = -1;
			List<string> marks = null;
			string script = null;
			int caret = -1;

			GuiHostRunner.Run(mainWindow =>
			{
				IOpenDocumentProvider documents = ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<IOpenDocumentProvider>();
				// The text stops right after the function name, so the '(' key press below comes
				// directly after dbo.fnDue.
				var document = (SqlDocument)documents.OpenSqlDocumentAsync("IF @a = 1 BEGIN SELECT dbo.fnDue", connection, "Db").Result;
				// Pumps pending window messages so the newly opened document is handled before any
				// key input is simulated.
				Application.DoEvents();
				document.Select(document.TextLength, 0);
				// Raising OnKeyPress only notifies handlers and inserts no character, so the
				// document text stays unchanged; Single then requires exactly one tip to be open.
				Raise(document, "OnKeyPress", new KeyPressEventArgs('('));
				tip = EditionGuiHost.Descendants(mainWindow).OfType<ParameterInfoTip>().Single().Text;
				Raise(document, "OnKeyPress", new KeyPressEventArgs(')'));
				// After ')' the tip must have closed, so the count is expected to be 0.
				tipsAfterClose = EditionGuiHost.Descendants(mainWindow).OfType<ParameterInfoTip>().Count();

				// Completes the text to "IF @a = 1 BEGIN SELECT dbo.fnDue(1, NULL) END", because
				// the earlier key presses inserted nothing.
				document.AppendText("(1, NULL) END");
				// Offset 13 ("IF @a = 1 BEG".Length) puts the caret inside the word BEGIN, which
				// starts at offset 10; raising OnKeyUp below does not move it.
				document.Select("IF @a = 1 BEG".Length, 0);
				Raise(document, "OnKeyUp", new KeyEventArgs(Keys.Right));
				marks = EditionGuiHost.Descendants(document).OfType<HighlightMark>().Select(m => m.Text).ToList();

				var alter = (SqlDocument)documents.OpenSqlDocumentAsync("ALTER PROCEDURE dbo.GetCustomers", connection, "Db").Result;
				Application.DoEvents();
				alter.Select(alter.TextLength, 0);
				Raise(alter, "OnKeyUp", new KeyEventArgs(Keys.End));
				// Clicking the single smart tag button replaces the document text with the ALTER
				// script; the caret lands right after the bracketed name.
				EditionGuiHost.Descendants(mainWindow).OfType<SmartTagButton>().Single().PerformClick();
				script = alter.Text;
				caret = alter.SelectionStart;
			});

			Assert.Equal("dbo.fnDue(@LoanId int, @AsOf date) returns int", tip);
			Assert.Equal(0, tipsAfterClose);
			Assert.Equal(new[] { "BEGIN", "END" }, marks);
			Assert.StartsWith("ALTER PROCEDURE [dbo].[GetCustomers] AS SELECT * FROM dbo.Customers", script);
			Assert.Equal("ALTER PROCEDURE [dbo].[GetCustomers]".Length, caret);
		}

		/// <summary>
		/// Control's OnKeyPress and OnKeyUp are protected, so reflection with NonPublic finds them
		/// on Control; Invoke dispatches virtually, so an override on the document type runs as
		/// well.
		/// </summary>
		private static void Raise(Control control, string method, System.EventArgs e)
		{
			typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
		}

		[Fact]
		public void TableValuedFunctionsAndTheirSynonymsReturnTable()
		{
			// GetReturnText is called directly on declarations built here, so no host is needed.
			var generator = new SqlServerParameterInfoContentGenerator();
			var schema = new Declaration("dbo", DeclarationType.Schema, null);
			var tvf = new Declaration("tvf", DeclarationType.TableValuedFunction, schema);
			var scalar = new TypedDeclaration("fn", DeclarationType.Function, schema, new DataTypeInfo("int"));

			Assert.Equal("returns table", generator.GetReturnText(tvf));
			Assert.Equal("returns table", generator.GetReturnText(new Declaration("OPENJSON", DeclarationType.BuiltInTableFunction, null)));
			// A synonym takes its return text from ReferencedDeclaration: pointing at a
			// table-valued function it gives "returns table", and pointing at the scalar fn it
			// gives "returns int".
			Assert.Equal("returns table", generator.GetReturnText(new ReferenceDeclaration("sTvf", DeclarationType.Synonym, schema) { ReferencedDeclaration = tvf }));
			Assert.Equal("returns int", generator.GetReturnText(new ReferenceDeclaration("sFn", DeclarationType.Synonym, schema) { ReferencedDeclaration = scalar }));
			// A synonym with no referenced declaration, and a procedure even when it has a data
			// type, both give an empty string.
			Assert.Equal(string.Empty, generator.GetReturnText(new ReferenceDeclaration("sMissing", DeclarationType.Synonym, schema)));
			Assert.Equal(string.Empty, generator.GetReturnText(new TypedDeclaration("p", DeclarationType.Procedure, schema, new DataTypeInfo("int"))));
		}

		[Fact]
		public void BeginHighlightsItsEnd()
		{
			Assert.Equal(new[] { "BEGIN", "END" }, Highlight(Script, 4));
		}

		[Fact]
		public void TryAndCatchBlocksKeepTheirSecondKeyword()
		{
			Assert.Equal(new[] { "BEGIN", "TRY", "END", "TRY" }, Highlight(Script, 10));
			Assert.Equal(new[] { "BEGIN", "CATCH", "END", "CATCH" }, Highlight(Script, 16));
		}

		[Fact]
		public void IfHighlightsItsElseAcrossNestedBlocks()
		{
			Assert.Equal(new[] { "IF", "ELSE" }, Highlight(Script, 0));
			Assert.Equal(new[] { "CASE", "WHEN", "THEN", "ELSE", "END" }, Highlight("SELECT CASE WHEN @a = 1 THEN 1 ELSE 2 END", 1));
			// Index 5 is the SELECT inside the first BEGIN block, which starts no block, so
			// nothing is highlighted.
			Assert.Empty(Highlight(Script, 5));
		}

		[Fact]
		public void SmartTagScriptsAProcedureAsAlterWithTheCaretAfterItsName()
		{
			// The source is split into two parts; the second is whitespace only and adds nothing,
			// and the result ends with a blank line and GO.
			CompletionResult result = ScriptProcedure(new[] { "CREATE PROCEDURE p\r\nAS\r\nSELECT 1", "  " }, false);

			// CREATE becomes ALTER and the bare name p is qualified with its schema and bracketed
			// as [dbo].[p].
			Assert.Equal("ALTER PROCEDURE [dbo].[p]\r\nAS\r\nSELECT 1\r\n\r\nGO", result.Text);
			Assert.Equal("ALTER PROCEDURE [dbo].[p]".Length, result.CaretOffset);
		}

		[Fact]
		public void SmartTagWritesCreateOrAlterWhenThePlaceAsksForIt()
		{
			CompletionResult result = ScriptProcedure(new[] { "-- header\r\nCREATE PROC dbo.p @a int AS SELECT @a" }, true);

			// The leading comment and the abbreviation PROC are kept, and the caret offset counts
			// the header's characters too.
			Assert.Equal("-- header\r\nCREATE OR ALTER PROC [dbo].[p] @a int AS SELECT @a\r\n\r\nGO", result.Text);
			Assert.Equal("-- header\r\nCREATE OR ALTER PROC [dbo].[p]".Length, result.CaretOffset);
		}

		[Fact]
		public void SmartTagGivesNothingForAnObjectWithoutSource()
		{
			// A null source means no SourceText property is set, and the generator then returns
			// null.
			Assert.Null(ScriptProcedure(null, false));
		}

		private static CompletionResult ScriptProcedure(string[] sourceText, bool createOrAlter)
		{
			var container = new IocContainer();
			container.RegisterSingletone<SyntaxSchemaWrapper, SyntaxSchemaWrapper>();
			container.Register<TokenSourceProvider, Devart.SytaTor.LanguageService.ITokenSourceProvider>();
			container.Register<SqlSchemaObjectNameConverter, Devart.SytaTor.ISchemaObjectNameConverter>();
			// The generator receives the container, null and PlainScript; PlainScript reports an
			// empty script state for any position.
			var generator = new SqlServerSmartTagTextGenerator(container, null, new PlainScript());
			var procedure = new Declaration("p", DeclarationType.Procedure, new Declaration("dbo", DeclarationType.Schema, null));
			if (sourceText != null)
				procedure.Properties.SetProperty("SourceText", sourceText);
			var place = new CodeContext(Devart.SytaTor.SqlComplete.CodeContexts.Routine);
			// The CreateOrAlter flag on a Routine context chooses between "CREATE OR ALTER" and
			// plain "ALTER", as the two tests above show.
			place.SetProperty("CreateOrAlter", createOrAlter);
			return generator.GenerateText(0, procedure, new EntireContext(place));
		}

		private sealed class PlainScript : ISqlCompleteEnvironmentDescriptor
		{
			public ScriptState GetScriptState(System.Drawing.Point position)
			{
				return new ScriptState();
			}
		}

		private static string[] Highlight(string text, int tokenIndex)
		{
			var container = new IocContainer();
			container.RegisterSingletone<SyntaxSchemaWrapper, SyntaxSchemaWrapper>();
			var blocks = new SqlServerHighlightBlocksContainer(container);
			// The wrapper is a singleton resolved from the same container the highlight container
			// was built with, so both use the same instance.
			var wrapper = container.Resolve<SyntaxSchemaWrapper>();
			var tokens = new List<SqlToken>();
			var lexer = new SqlLexer(text, true);
			while (lexer.NextToken())
				tokens.Add(lexer.CurrentToken);
			// FindBlock takes one token type per token and returns token indexes; these are mapped
			// back to upper-cased token text, so lower-case keywords compare equal to the expected
			// arrays.
			return blocks.FindBlock(tokens.Select(wrapper.GetTokenType).ToList(), tokenIndex).Select(i => tokens[i].Text.ToUpperInvariant()).ToArray();
		}
	}
}
