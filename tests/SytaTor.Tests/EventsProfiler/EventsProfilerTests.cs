using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Devart.SytaTor.SqlServer.Trace;
using Devart.SytaTor.SqlServer.Trace.Filter;
using Devart.SytaTor.SqlServer.Trace.Template;
using GDzv;
using SytaTor.Tests.Data;
using Xunit;

namespace SytaTor.Tests.EventsProfiler
{
	/// <summary>
	/// The events profiler (027): a hand-made template gives the session, its filters render as
	/// T-SQL, the session runs its lifecycle on the SQL Server stand-in, events are read and
	/// named.
	/// </summary>
	public class EventsProfilerTests
	{
		private static ProfilerTemplate LoadTemplate()
		{
			using (Stream stream = File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EventsProfiler", "profiler-template.xml")))
			{
				return ProfilerTemplate.Load(stream);
			}
		}

		private static EventSession LoadSession(ProfilerTemplate template)
		{
			List<ProfilerTemplateException> errors;
			EventSession session = template.Session.ConvertToXSession(out errors);
			Assert.Null(errors);
			return session;
		}

		private static string Render(IPredicateDeclaration declaration)
		{
			var builder = new StringBuilder();
			declaration.ToString(builder);
			return builder.ToString();
		}

		// A hand-made template gives its events, actions, filters and columns, and
		// saving it gives the same template back.
		[Fact]
		public void TemplateLoadsEventsActionsFiltersAndRoundTrips()
		{
			ProfilerTemplate template = LoadTemplate();
			EventSession session = LoadSession(template);

			SessionEvent batch = Assert.Single(session.Events);
			Assert.Equal("sqlserver.sql_batch_completed", batch.Package.Name + "." + batch.Name);
			Assert.True(batch.HasFilter);
			Assert.Equal(new[] { "sql_text", "username" }, session.Actions.Select(a => a.Name).ToArray());
			Assert.Equal(new[] { "batch_text", "duration" }, template.Columns.Select(c => c.Name).ToArray());

			var saved = new MemoryStream();
			template.Save(saved);
			saved.Position = 0;
			ProfilerTemplate again = ProfilerTemplate.Load(saved);
			Assert.Equal("Slow batches", again.Name);
			Assert.Equal(Render(batch.Filter), Render(Assert.Single(LoadSession(again).Events).Filter));
		}

		[Fact]
		public void TemplateWithUnknownOperatorReportsThePredicate()
		{
			ProfilerTemplate template = LoadTemplate();
			((XmlPredicateOperator)template.Session.Events[0].Predicates[1]).Name = "XOR";

			List<ProfilerTemplateException> errors;
			EventSession session = template.Session.ConvertToXSession(out errors);

			Assert.Single(errors);
			Assert.True(Assert.Single(session.Events).Filter.IsEmpty);
		}

		// A predicate that fails to load (a field that is no data field, a predicate with no
		// source) leaves its event with no filter, whatever comes before or after it.
		[Fact]
		public void TemplateWithAFailingPredicateLoadsTheEventWithoutFilter()
		{
			ProfilerTemplate template = LoadTemplate();
			((XmlEventColumn)((XmlPredicate)template.Session.Events[0].Predicates[0]).Source).UsageMethod = "readonly";
			List<ProfilerTemplateException> errors;
			SessionEvent batch = template.Session.ConvertToXSession(out errors).Events.Single();
			Assert.Single(errors);
			Assert.True(batch.Filter.IsEmpty);

			template = LoadTemplate();
			((XmlPredicate)template.Session.Events[0].Predicates[2]).Source = null;
			batch = template.Session.ConvertToXSession(out errors).Events.Single();
			Assert.Single(errors);
			Assert.True(batch.Filter.IsEmpty);
		}

		// The Filters rows of the template become the event's WHERE clause.
		[Fact]
		public void FiltersRenderAsTransactSql()
		{
			SessionEvent batch = LoadSession(LoadTemplate()).Events.Single();

			// A source saved in a template keeps its module, so it is written module-qualified.
			Assert.Equal("(duration >= (1000) AND [CE79811F-1A80-40E1-8F5D-7445A3F375E7].sqlserver.database_name = N'db')", Render(batch.Filter));

			// A comparator of a package, saved with no module, is called as that package's function.
			ProfilerTemplate template = LoadTemplate();
			((XmlPredicate)template.Session.Events[0].Predicates[0]).Comparator = new XmlPredicateComparator { PackageName = "package0", Name = "greater_than_equal_uint64" };
			Assert.StartsWith("(package0.greater_than_equal_uint64(duration,(1000)) AND ", Render(LoadSession(template).Events.Single().Filter));

			// So is a source saved with no module written by its package alone.
			((XmlPredicateSource)((XmlPredicate)template.Session.Events[0].Predicates[2]).Source).ModuleId = null;
			Assert.EndsWith(" AND sqlserver.database_name = N'db')", Render(LoadSession(template).Events.Single().Filter));
		}

		// A filter for all events that opens the list (no operator, or NOT) comes first in the
		// session's filter, and the event's own filter joins it by its AND.
		[Theory]
		[InlineData(null, "(duration >= (1000) AND batch_text = N'SELECT 1')")]
		[InlineData("NOT", "(NOT duration >= (1000) AND batch_text = N'SELECT 1')")]
		public void FilterForAllEventsThatOpensTheListLeadsTheEventsFilter(string firstOperator, string filter)
		{
			SessionEvent batch = LoadSession(LoadTemplate()).Events.Single();
			EventColumn duration = (EventColumn)((ComparisonPredicateDeclaration)batch.Filter.First()).Source;
			EventColumn text = new EventColumn(new XmlEventColumn { Name = "batch_text", UsageMethod = "data", Type = new XmlType { PackageName = "package0", Name = "unicode_string" } });
			TraceModel model = new TraceModel(null, null);
			EventsListItem item = new EventsListItem(batch, model.Environment) { Checked = true };
			model.Events.Events.Add(item);
			model.Filters.GetFilters().Add(new FilterItem { Event = EventsListItem.All, Operator = firstOperator == null ? FilterOperatorItem.Empty : new FilterOperatorItem(PredicateOperatorName.Not), Source = new FilterSourceItem(duration, model.Environment), Comparator = new FilterComparatorItem(new PredicateComparator(">=", null), model.Environment), Pattern = "1000" });
			model.Filters.GetFilters().Add(new FilterItem { Event = item, Operator = new FilterOperatorItem(PredicateOperatorName.And), Source = new FilterSourceItem(text, model.Environment), Comparator = new FilterComparatorItem(new PredicateComparator("=", null), model.Environment), Pattern = "SELECT 1" });

			Assert.Equal(filter, Render(model.BuildSession().Events.Single().Filter));
		}

		[Fact]
		public void StringValuesAreQuotedAndALeadingAndIsRefused()
		{
			ProfilerTemplate template = LoadTemplate();
			((XmlPredicate)template.Session.Events[0].Predicates[2]).Pattern = "O'Brien";
			SessionEvent batch = LoadSession(template).Events.Single();
			Assert.EndsWith("= N'O''Brien')", Render(batch.Filter));

			var expression = new PredicateExpression();
			Assert.Throws<ArgumentException>(() => expression.AddOperator(PredicateOperatorName.And));
			Assert.True(expression.IsEmpty);
		}

		// Create, Start, Stop and Drop send their statements to the server in order; the
		// session reads as stopped before START and running after it.
		[Fact]
		public void SessionLifecycleSendsItsStatements()
		{
			string dataFile = StandInFiles.Copy("eventsprofiler.standin");
			EventSession session = LoadSession(LoadTemplate());

			session.Create("Data Source=standin:" + dataFile);
			Assert.True(session.Exists());
			Assert.False(session.IsRunning());
			session.Start();
			Assert.True(session.IsRunning());
			session.Stop();
			session.Drop();

			List<string> log = StandInFiles.ReadLog(dataFile);
			string create = log.Single(c => c.StartsWith("CREATE EVENT SESSION", StringComparison.Ordinal));
			Assert.StartsWith("CREATE EVENT SESSION [" + session.Name + "] ON SERVER ADD EVENT sqlserver.sql_batch_completed(ACTION(sqlserver.sql_text,sqlserver.username) WHERE [CE79811F-1A80-40E1-8F5D-7445A3F375E7].sqlserver.client_app_name<>N'", create);
			Assert.Contains(" AND (duration >= (1000) AND [CE79811F-1A80-40E1-8F5D-7445A3F375E7].sqlserver.database_name = N'db'))", create);
			Assert.Contains("ADD TARGET package0.event_file(SET filename=N'/var/opt/mssql/log/" + session.Name + ".xel',max_file_size=(4)", create);
			Assert.Matches("^devart_[0-9a-f]{32}$", session.Name);

			int start = log.FindIndex(c => c.EndsWith("STATE = START", StringComparison.Ordinal));
			int stop = log.FindIndex(c => c.EndsWith("STATE = STOP", StringComparison.Ordinal));
			int reset = log.FindIndex(c => c.Contains("ON SERVER DROP TARGET package0.event_file"));
			int drop = log.FindIndex(c => c == "DROP EVENT SESSION [" + session.Name + "] ON SERVER");
			Assert.True(log.IndexOf(create) < start && start < stop && stop < reset && reset < drop, string.Join(Environment.NewLine, log));
		}

		// The collector of a running session reads the event file target and the file's
		// event_data rows; each event is then named and its text read.
		[Fact]
		public void CollectorReadsEventsOfTheRunningSession()
		{
			string dataFile = StandInFiles.Copy("eventsprofiler.standin");
			EventSession session = LoadSession(LoadTemplate());
			session.Create("Data Source=standin:" + dataFile);
			session.Start();
			try
			{
				EventCollector collector = EventCollector.Create(session);
				Assert.True(collector.Read());

				XEventInstance instance = XEventInstance.Parse(Assert.Single(collector.GetEvents()).RawXml);
				Assert.Equal("SQL Batch Completed", new CaptionFormatter().Format(instance.Name));
				Assert.Equal("SELECT 1", instance.Data.Single(d => d.Name == "batch_text").Value);
			}
			finally
			{
				session.Stop();
				session.Drop();
			}
			Assert.Contains(StandInFiles.ReadLog(dataFile), c => c.Contains("FROM sys.fn_xe_file_target_read_file( '/var/opt/mssql/log/devart_0_1.xel'"));
		}

		// An event_data row is parsed into the event, its data and its actions.
		[Fact]
		public void EventDataIsParsed()
		{
			XEventInstance instance = XEventInstance.Parse(
				"<event name=\"sql_batch_completed\" package=\"sqlserver\" timestamp=\"2024-03-01T10:00:00.000Z\">" +
				"<data name=\"duration\"><type name=\"uint64\" package=\"package0\"/><value>1200</value></data>" +
				"<data name=\"batch_text\"><type name=\"unicode_string\" package=\"package0\"/><value>SELECT 1</value></data>" +
				"<action name=\"username\" package=\"sqlserver\"><type name=\"unicode_string\" package=\"package0\"/><value>sa</value></action>" +
				"</event>");

			Assert.Equal("SQL Batch Completed", new CaptionFormatter().Format(instance.Name));
			Assert.Equal("SELECT 1", instance.Data.Single(d => d.Name == "batch_text").Value);
			Assert.Equal("sa", instance.Actions.Single(a => a.Name == "username").Value);
		}

		[Fact]
		public void EventDataWithoutEventElementIsRefused()
		{
			Assert.ThrowsAny<Exception>(() => XEventInstance.Parse("<data name=\"duration\"/>"));
		}

		// Names become captions.
		[Theory]
		[InlineData("tran_msg_id", "Transaction Message ID")]
		[InlineData("XMLData", "XML Data")]
		[InlineData("queryXMLPlan", "Query XML Plan")]
		[InlineData("sql_batch_completed", "SQL Batch Completed")]
		public void NamesBecomeCaptions(string name, string caption)
		{
			Assert.Equal(caption, new CaptionFormatter().Format(name));
		}
	}
}
