/*
 * Profiles the shared two-statement batch, saves the result to text with the SQL Server
 * container's history serializer, loads the text back and compares the two field by field. The
 * fields are SQL text, date, property table, waits, statement names and ids, and each statement's
 * plan. Save writes through a StringWriter so the saved content can be compared as a string. The
 * last check uses this to show that saving a reloaded history reproduces the same text.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.QueryProfiler;
using Devart.SytaTor.SqlServer.Profiler.Models;
using SytaTor.Tests.Data;
using Xunit;

namespace SytaTor.Tests.QueryProfiler
{
	/// <summary>
	/// The history serializer the SQL Server container gives saves a profiling result
	/// (properties, waits, each statement's id, plan and statistics) and loads it back.
	/// </summary>
	[Collection("ServiceManager")]
	public class ProfilerHistoryTests
	{
		/// <summary>
		/// Resolves a serializer for each call and returns everything it wrote to the writer.
		/// </summary>
		private static string Save(IEnumerable<ProfilerHistoryElement> history)
		{
			var writer = new StringWriter();
			ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<SqlProfilerHistorySerializer>().Save(writer, history);
			return writer.ToString();
		}

		[Fact]
		public void ReloadedHistoryEqualsTheSavedOne()
		{
			string dataFile = StandInFiles.Copy("profile.standin", "QueryProfiler");
			ProfilerHost.Run(profiler =>
			{
				IDataConnectionSupport connection = ProfileQueryTests.Connect(dataFile);
				ProfilerHistoryElement saved;
				try
				{
					// A full run, so the plans are actual plans and statistics are present.
					saved = (ProfilerHistoryElement)profiler.Start(connection, ProfileQueryTests.Batch, false);
				}
				finally
				{
					connection.Close();
				}

				string text = Save(new[] { saved });
				IList<ProfilerHistoryElement> loaded = ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<SqlProfilerHistorySerializer>().Load(new StringReader(text));

				ProfilerHistoryElement result = Assert.Single(loaded);
				Assert.Equal(saved.SqlText, result.SqlText);
				Assert.Equal(saved.Date, result.Date);
				Assert.Equal(ProfileQueryTests.Properties(saved), ProfileQueryTests.Properties(result));
				DataTable waits = (DataTable)ProfilerHost.Get(result.Data, "WaitStats");
				Assert.Equal("PAGEIOLATCH_SH", Assert.Single(waits.Rows.Cast<DataRow>())["WaitType"]);
				Assert.Equal(saved.Elements.Select(e => e.Name).ToArray(), result.Elements.Select(e => e.Name).ToArray());
				// Statement ids are 1 and 2, in batch order.
				Assert.Equal(new[] { 1, 2 }, result.Elements.Select(e => (int)ProfilerHost.Get(e.Data, "StatementId")).ToArray());
				// Each statement keeps its own plan (and statistics).
				Assert.Equal(2, text.Split(new[] { "<ShowPlanXML" }, System.StringSplitOptions.None).Length - 1);
				ShowPlanXML plan = (ShowPlanXML)result.Elements[1].FindElement(ProfilerElementType.QueryPlanResultXml).Data;
				Assert.Equal("SELECT COUNT(*) FROM dbo.U", plan.SqlQuery);
				// The reloaded plan is still an actual plan, as the full run produced.
				Assert.True(plan.Actual);

				// Saved again, the reloaded history gives the same file.
				Assert.Equal(text, Save(loaded));
			});
		}
	}
}
