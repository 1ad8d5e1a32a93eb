/*
 * Checks the SQL Server code analysis end to end, from the rules profile to the units a run
 * reports. Analyze builds a default profile, switches off every rule except the given codes, and
 * runs the script through CodeAnalysisService. The results are compared by rule code and one-based
 * line. Container resets the shared ServiceManager and registers the schema object name converter
 * before each run, which is why the class sits in the "ServiceManager" collection, whose tests
 * xUnit does not run in parallel. The last test uses a profile of its own, whose one rule points
 * at an analyzer that always throws, to see how the walk treats analyzer exceptions.
 */
using System;
using System.Linq;
using System.Resources;
using Devart.Shell;
using Devart.SytaTor.CodeAnalysis;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Parser.SqlServer;
using Devart.SytaTor.Utils.Profiles;
using Xunit;

namespace SytaTor.Tests.CodeAnalysis
{
	/// <summary>
	/// The rules the code analysis jobs rest on: the profile built from the rule attributes, the
	/// walk that drops a broken analyzer, syntax errors, and the deprecated objects list.
	/// </summary>
	[Collection("ServiceManager")]
	public class CodeAnalysisRuleTests
	{
		[Fact]
		public void ProfileTakesItsRulesFromTheAttributes()
		{
			SqlServerRulesProfile profile = new SqlServerRulesProfile(ProfileKind.Default);

			// Distinct counts a code once even if several rules share it, so this pins the number
			// of different codes at 95.
			Assert.Equal(95, profile.Rules.Select(r => r.Code).Distinct().Count());
			// Ordering the codes makes the check independent of the order the profile lists its
			// properties in; every other default rule is enabled.
			Assert.Equal(new[] { "DF069", "DF073" }, profile.Rules.Where(r => !r.Enabled).Select(r => r.Code).OrderBy(c => c));
			// The state is stored under the MappingOption name where the property has one.
			Assert.Equal("DeleteWithoutWhereClause", profile.GetRule("DF035").Name);
			// GetRule looks up by code, while Name can differ from both the code and the property
			// name, as here.
			Assert.Equal("BP009", profile.GetRule("DF029").Name);
			// The lookup ignores case and returns the same instance the property holds, so
			// changing a rule through either path changes both.
			Assert.Same(profile.DeleteWithoutWhereClause, profile.GetRule("df035"));
			Assert.Equal(CodeAnalysisRuleGroup.Deprecated, profile.GetRule("DF202").Group);
			// The same text is what a reported unit carries as its Message, as the span test below
			// shows.
			Assert.Equal("DELETE without a WHERE clause.", profile.GetRule("DF035").Text);
		}

		[Fact]
		public void DeprecatedObjectsAreFoundOnlyWithoutAnOwnSchema()
		{
			CodeAnalysisResult result = Analyze(
				"EXEC sp_addlogin N'u', N'p';\n" +
				"EXEC Sales.sp_addlogin N'u', N'p';\n" +
				"SELECT s.name FROM sys.sysobjects AS s;\n" +
				"SELECT s.name FROM Sales.sysobjects AS s;\n" +
				"SELECT USER_ID(N'u') AS Id, dbo.USER_ID(N'u') AS Own;",
				"DF053", "DF054", "DF055");

			Assert.Empty(result.Exceptions);
			Assert.Equal(new[] { "DF053 1", "DF054 3", "DF055 5" }, result.Units.Select(u => u.Code + " " + (u.Span.Start.Y + 1)));
		}

		[Fact]
		public void TriggerSelectThatOnlyAssignsIsNotReportedAfterOneReturningRows()
		{
			CodeAnalysisResult result = Analyze(
				"CREATE TRIGGER dbo.trg_T ON dbo.T AFTER INSERT\nAS\nBEGIN\n" +
				"\tDECLARE @Id int;\n" +
				"\tSELECT i.Id FROM inserted AS i;\n" +
				"\tSELECT @Id = i.Id FROM inserted AS i;\n" +
				"END;",
				"DF207");

			Assert.Empty(result.Exceptions);
			Assert.Equal(new[] { "DF207 5" }, result.Units.Select(u => u.Code + " " + (u.Span.Start.Y + 1)));
		}

		[Fact]
		public void SpanIsZeroBasedAndEndsPastTheLastCharacter()
		{
			CodeAnalysisResult result = Analyze("SELECT 1 AS One;\n  DELETE FROM dbo.T;", "DF035");

			CodeAnalysisUnit unit = Assert.Single(result.Units);
			// X is the column and Y the line, both zero-based: the DELETE starts after two spaces
			// on the second line, giving (2, 1).
			Assert.Equal(new System.Drawing.Point(2, 1), unit.Span.Start);
			// End X is 8 = 2 + the six letters of DELETE, so the end lies one past the last
			// character and the span covers only the keyword.
			Assert.Equal(new System.Drawing.Point(8, 1), unit.Span.End);
			Assert.Equal("DELETE without a WHERE clause.", unit.Message);
		}

		[Fact]
		public void SyntaxErrorIsReportedAndTheRestIsAnalysed()
		{
			// The first statement does not parse; its errors are recorded as SyntaxErrorException,
			// and the DELETE on the next line is still analysed.
			CodeAnalysisResult result = Analyze("SELECT FROM WHERE;\nDELETE FROM dbo.T;", "DF035");

			Assert.NotEmpty(result.Exceptions);
			Assert.All(result.Exceptions, e => Assert.IsType<System.Data.SyntaxErrorException>(e));
			Assert.Contains("DF035", result.Units.Select(u => u.Code));
		}

		[Fact]
		public void AnalyzerIsDroppedOnceBroken()
		{
			// Calls is static and shared by every ThrowingAnalyzer, so it must be reset before
			// each run.
			ThrowingAnalyzer.Calls = 0;
			// The profile enables only T001, whose analyzer throws on each SELECT, and the script
			// holds two SELECTs, so a surviving analyzer would be called twice.
			CodeAnalysisResult result = new CodeAnalysisService(Container()).Analyze("SELECT 1 AS One;\nSELECT 2 AS Two;", new ThrowingProfile(false));

			// The first exception breaks the analyzer: it is recorded and the walk leaves the
			// analyzer out.
			Assert.Equal(1, ThrowingAnalyzer.Calls);
			Assert.IsType<InvalidOperationException>(Assert.Single(result.Exceptions));

			ThrowingAnalyzer.Calls = 0;
			result = new CodeAnalysisService(Container()).Analyze("SELECT 1 AS One;\nSELECT 2 AS Two;", new ThrowingProfile(true));

			// An analyzer that handles its exceptions goes on and records none.
			Assert.Equal(2, ThrowingAnalyzer.Calls);
			Assert.Empty(result.Exceptions);
		}

		private static CodeAnalysisResult Analyze(string script, params string[] codes)
		{
			SqlServerRulesProfile profile = new SqlServerRulesProfile(ProfileKind.Default);
			foreach (CodeAnalysisRule rule in profile.Rules)
			{
				rule.Enabled = codes.Contains(rule.Code);
			}
			return new CodeAnalysisService(Container()).Analyze(script, profile);
		}

		/// <summary>
		/// Reset clears the process-wide ServiceManager state, so each run gets a fresh container
		/// with the converter registered for the SQL provider id.
		/// </summary>
		private static IIocContainer Container()
		{
			ServiceManager.Reset();
			((IIocContainerBuilder)ServiceManager.Container).Register<Devart.SytaTor.SqlServer.SqlSchemaObjectNameConverter, Devart.SytaTor.ISchemaObjectNameConverter>();
			return ServiceManager.GetContainer(Devart.SytaTor.Constants.SqlProviderId);
		}

		private sealed class ThrowingProfile : CodeAnalysisProfile
		{
			public ThrowingProfile(bool handles)
				: base(ProfileKind.Default)
			{
				// The base constructor must already have filled Throwing from its attribute, or
				// this line would throw. Setting the static Handles here means building a profile
				// also configures every ThrowingAnalyzer until the next profile is built.
				Throwing.Enabled = true;
				ThrowingAnalyzer.Handles = handles;
			}

			protected override ResourceManager ResourceManager
			{
				get { return null; }
			}

			/// <summary>
			/// The attribute binds code T001 to ThrowingAnalyzer and enables it, in the same way
			/// the SQL Server profile's own properties are declared.
			/// </summary>
			[CodeAnalysisRuleInfo("T001", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(ThrowingAnalyzer), true)]
			public CodeAnalysisRule Throwing { get; private set; }
		}

		private sealed class ThrowingAnalyzer : CodeAnalyzerBase
		{
			public static int Calls;

			public static bool Handles;

			public ThrowingAnalyzer(IIocContainer container)
				: base(container)
			{
			}

			public override void EnterSelectStatement(SqlServerParser.SelectStatementContext context)
			{
				Calls++;
				// Every call throws; the message carries the call count, so the first recorded
				// exception reads "select 1".
				throw new InvalidOperationException("select " + Calls);
			}

			/// <summary>
			/// Both items carry Handles: with true the walk goes on (two calls, no exceptions
			/// recorded), with false the exception is recorded and the analyzer dropped after one
			/// call.
			/// </summary>
			protected override ValueTuple<bool, bool> HandleException(Exception exception)
			{
				return (Handles, Handles);
			}
		}
	}
}
