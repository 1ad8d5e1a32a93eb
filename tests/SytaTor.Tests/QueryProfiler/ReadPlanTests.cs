/*
 * Runs the profiler from ProfilerHost over the saved TwoStatements.sqlplan and over texts that are
 * not plans. Elements are found by their ProfilerElementType. Members that the element data does
 * not expose by type (Plan, StatementId, QueryHash, PropertyTable, GetMissingIndexesScript) are
 * reached through ProfilerHost.Get and ProfilerHost.Call.
 */
using System.Data;
using System.IO;
using System.Linq;
using Devart.SytaTor.QueryProfiler;
using Devart.SytaTor.SqlServer.Profiler.Models;
using Xunit;

namespace SytaTor.Tests.QueryProfiler
{
	/// <summary>
	/// The profiler the SQL Server container gives reads a saved plan into a statement
	/// item per statement, each with its graph, tree, operations and plan XML items.
	/// </summary>
	[Collection("ServiceManager")]
	public class ReadPlanTests
	{
		[Fact]
		public void TwoStatementPlanGivesTwoHeadersNamedByTheirTextWithTheMissingIndexScript()
		{
			// The reader is disposed before any assertion, so everything checked must already have
			// been read by ReadPlan.
			ProfilerHost.Run(profiler =>
			{
				IQueryProfilerElement result;
				using (StreamReader reader = new StreamReader(ProfilerHost.PlanPath("TwoStatements.sqlplan")))
				{
					result = profiler.ReadPlan(reader);
				}

				Assert.Equal(ProfilerElementType.Statistics, result.ElementType);
				// Statement headers come in file order: the join first, then SELECT 1. Each header
				// is named by its statement text.
				Assert.Equal(new[] { ProfilerElementType.Header, ProfilerElementType.Header }, result.Elements.Select(e => e.ElementType).ToArray());
				Assert.Equal(new[] { "SELECT * FROM dbo.T JOIN dbo.U ON T.Id = U.Id", "SELECT 1" }, result.Elements.Select(e => e.Name));

				IQueryProfilerElement first = result.Elements[0];
				Assert.Same(result, first.Parent);
				Assert.Equal(new[] { ProfilerElementType.QueryPlanGraph, ProfilerElementType.QueryPlanText, ProfilerElementType.QueryPlanXml, ProfilerElementType.QueryPlanResultXml },
					first.Elements.Select(e => e.ElementType).ToArray());
				ShowPlanXML plan = (ShowPlanXML)first.FindElement(ProfilerElementType.QueryPlanResultXml).Data;
				// Assert.Same, not Equal: the graph's Plan must be the very ShowPlanXML object
				// held by the result element.
				Assert.Same(plan, ProfilerHost.Get(first.FindElement(ProfilerElementType.QueryPlanGraph).Data, "Plan"));

				// The statement's missing index gives its CREATE script.
				string script = (string)ProfilerHost.Call(first.FindElement(ProfilerElementType.QueryPlanText).Data, "GetMissingIndexesScript");
				Assert.Contains("CREATE NONCLUSTERED INDEX", script);
				Assert.Contains("ON [dbo].[U] ([Id])", script);

				// The header's properties flatten the statement's nested values into "A -> B" rows.
				Assert.Equal(1, ProfilerHost.Get(first.Data, "StatementId"));
				// The hash is compared as the text it is held as, not as a number.
				Assert.Equal("0x1111", ProfilerHost.Get(first.Data, "QueryHash"));
				DataTable properties = (DataTable)ProfilerHost.Get(first.Data, "PropertyTable");
				string[] names = properties.Rows.Cast<DataRow>().Select(r => (string)r["Name"]).ToArray();
				Assert.Contains(names, n => n.Contains(" -> "));
			});
		}

		[Fact]
		public void TextThatIsNoPlanGivesNull()
		{
			ProfilerHost.Run(profiler =>
			{
				// These cover XML with another root, text that is not XML, and a ShowPlanXML root
				// with no statements. Each gives null rather than throwing.
				Assert.Null(profiler.ReadPlan(new StringReader("<x/>")));
				Assert.Null(profiler.ReadPlan(new StringReader("not xml")));
				Assert.Null(profiler.ReadPlan(new StringReader("<ShowPlanXML xmlns=\"http://schemas.microsoft.com/sqlserver/2004/07/showplan\" />")));
			});
		}
	}
}
