using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.IDE;
using Devart.Shell.Wizards;
using Devart.SytaTor;
using Devart.SytaTor.SqlServer.Trace;
using Devart.SytaTor.SqlServer.Trace.Views;
using GDzv;
using SytaTor.Tests.Data;
using SytaTor.Tests.Gui;
using Xunit;

namespace SytaTor.Tests.EventsProfiler
{
	/// <summary>
	/// The events profiler (027) in the GUI host started as the launcher starts it (Enterprise
	/// edition), on the SQL Server stand-in: its commands and wizard, the wizard's pages filled
	/// from the server, the session run by the trace commands, events read into the trace window
	/// and the .ssp document saved and opened again.
	/// </summary>
	[Collection("ServiceManager")]
	public class EventsProfilerGuiTests
	{
		private static readonly string[] TraceCommands = { "StartTrace", "StopTrace", "ExtractEventDataTo", "ChangeTraceProperties", "ClearTraceWindow", "AutoScrollWindow" };

		// The module's export list gives the host its commands, document factory and wizard;
		// Profile Server Events is disabled for an open server without Extended Events.
		[Fact]
		public void ModuleGivesCommandsDocumentFactoryAndWizard()
		{
			string server = StandInFiles.Copy("eventsprofiler-server.standin");
			string sql2005 = StandInFiles.Copy("eventsprofiler-sql2005.standin");
			GuiHostRunner.Run(mainWindow =>
			{
				ICommand profile = ServiceManager.Commands.FindCommand("ProfileServerEvents", "ServerEventProfiler");
				Assert.NotNull(profile);
				Assert.All(TraceCommands, name => Assert.NotNull(ServiceManager.Commands.FindCommand(name, "ServerEventProfiler")));
				Assert.NotNull(((MainForm)mainWindow).FindMenuItem("ServerEventProfiler", "Profile Server Events"));
				Assert.IsType<SqlServerProfilerDocumentFactory>(ServiceManager.Documents.GetFactory(new Guid("BC8D980D-7B02-493A-B551-F9D4EBD5FFC0")));

				IIocContainer container = ServiceManager.GetContainer(Constants.SqlProviderId);
				using (TraceProfilerWizard wizard = Assert.IsType<TraceProfilerWizard>(container.Resolve<IWizard>("ServerTraceWizard", new object[] { container, null, null })))
				{
					Assert.Same(wizard, wizard.Presenter.Engine);
					Assert.Null(wizard.Presenter.Connection);
				}

				Assert.True(IsEnabledFor(profile, server));
				Assert.False(IsEnabledFor(profile, sql2005));

				// A new trace window that no session was applied to closes by File > Close.
				IDocument empty = ServiceManager.Documents.CreateDocument("Events1.ssp", new Devart.Shell.Common.Document.DocumentData { View = "Design" }, new Guid("BC8D980D-7B02-493A-B551-F9D4EBD5FFC0"));
				ServiceManager.Windows.CreateDocumentWindow(empty);
				((MainForm)mainWindow).FindMenuItem("File", "Close").PerformClick();
				Assert.Empty(ServiceManager.Documents.OfType<SqlServerProfilerDocument>());
			});
		}

		/// <summary>
		/// The state the module's status handler gives the command for an open connection.
		/// </summary>
		private static bool IsEnabledFor(ICommand command, string dataFile)
		{
			DataConnection connection = new DataConnection(new DataConnectionModel(Constants.SqlProviderId, "Data Source=standin:" + dataFile));
			connection.ConnectionSupport.Open();
			try
			{
				CommandStatus status = CommandStatus.NotHandled;
				Devart.SytaTor.SqlServer.Trace.Module.CanShowWizard(command, ref status, connection);
				Assert.Equal(CommandStatus.Handled, status);
				return command.Enabled;
			}
			finally
			{
				connection.ConnectionSupport.Close();
			}
		}

		// Profile Server Events opens the wizard; its pages fill from the server, and
		// executing creates the session and opens a tracing .ssp window.
		[Fact]
		public void WizardPagesFillFromTheServerAndExecuteOpensTheTraceWindow()
		{
			string dataFile = StandInFiles.Copy("eventsprofiler-server.standin");
			RunWithConnection(dataFile, mainWindow =>
			{
				string[] actions = null;
				string[] fields = null;
				string[] columns = null;
				RunWizard(mainWindow, (form, wizard) =>
				{
					TraceModel model = wizard.Presenter;
					NextToEvents(form, model, false);
					CheckEvent(wizard, "sql_batch_completed");

					Click(form, "btNext");
					ActionsView actionsView = Assert.IsType<ActionsView>(wizard.GetPageView("Actions"));
					WaitFor(() => Field<ActionsGridView>(actionsView, "gridView").RowCount == 2 && !model.Actions.IsBusy() && !actionsView.IsWaiting);
					actions = model.Actions.Actions.Select(a => a.Name).ToArray();
					Assert.True(actionsView.CheckAction("sql_text", true));

					Click(form, "btNext");
					FiltersView filtersView = Assert.IsType<FiltersView>(wizard.GetPageView("Filters"));
					WaitFor(() => model.Filters.GetSources().Count > 0 && !model.Filters.IsBusy() && !filtersView.IsWaiting);
					filtersView.AddFilter(0, "sql_batch_completed", "duration", ">=", string.Empty);
					// The field box of the row takes a choice, as the others do, and the value box the keys typed.
					Assert.True(Field<DevExpress.XtraEditors.ComboBoxEdit>(filtersView, "cbSource").Enabled);
					SytaTor.Tests.Gui.GuiSteps.Type(Field<Control>(filtersView, "tePattern"), "1000");
					fields = model.Filters.GetEventColumns().Values.SelectMany(c => c).Select(c => c.Name).ToArray();
					Assert.True(model.Filters.AreFiltersValid());

					Click(form, "btNext");
					Devart.SytaTor.SqlServer.Trace.Views.ColumnsView columnsView = Assert.IsType<Devart.SytaTor.SqlServer.Trace.Views.ColumnsView>(wizard.GetPageView("Columns"));
					WaitFor(() => model.Columns.AvailableColumns.Count > 0 && !model.Columns.IsLoading() && !columnsView.IsWaiting);
					columns = model.Columns.AvailableColumns.Select(c => c.Column).ToArray();
					Execute(form, wizard);
				});

				// The Actions page listed the server's two actions; the Filters and Columns pages the
				// fields of the ticked event.
				Assert.Equal(2, actions.Length);
				Assert.Contains("Duration", fields);
				Assert.Contains("Duration", columns);
				SqlServerProfilerDocument document = ServiceManager.Documents.OfType<SqlServerProfilerDocument>().Single();
				try
				{
					Assert.EndsWith(".ssp", document.Moniker);
					Assert.NotNull(document.Window);
					Assert.True(document.IsSessionDefined());
					List<string> log = StandInFiles.ReadLog(dataFile);
					string create = log.Single(c => c.StartsWith("CREATE EVENT SESSION", StringComparison.Ordinal));
					Assert.Contains("ADD EVENT sqlserver.sql_batch_completed(ACTION(sqlserver.sql_text) WHERE ", create);
					Assert.Contains("AND (duration >= (1000))", create);
					Assert.Contains("ADD TARGET package0.event_file(SET filename=N'/var/opt/mssql/log/devart_", create);
					Assert.True(log.FindIndex(c => c.EndsWith("STATE = START", StringComparison.Ordinal)) > log.IndexOf(create));
				}
				finally
				{
					ServiceManager.Documents.CloseDocument(document, SaveOptions.NoSave);
				}
			});
		}

		// On a server with no predicate sources the Filters page reads the server at each visit;
		// a filter for all events outlives that reload.
		[Fact]
		public void FilterForAllEventsOutlivesAReloadOfTheFiltersPage()
		{
			string dataFile = StandInFiles.Copy("eventsprofiler-server.standin");
			File.WriteAllLines(dataFile, File.ReadAllLines(dataFile).Where(l => !l.Contains("| database_name |")));
			RunWithConnection(dataFile, mainWindow =>
			{
				RunWizard(mainWindow, (form, wizard) =>
				{
					TraceModel model = wizard.Presenter;
					FiltersView filtersView = NextToFilters(form, wizard);
					filtersView.AddFilter(0, null, "duration", ">=", "1000");

					Field<Button>(form, "previousButton").PerformClick();
					Click(form, "btNext");
					WaitFor(() => !model.Filters.IsBusy() && !filtersView.IsWaiting);
					FilterItem filter = Assert.Single(model.Filters.GetFilters());
					Assert.Same(EventsListItem.All, filter.Event);
					Assert.Equal("duration", ((EventColumn)filter.Source).Name);
					Assert.True(model.Filters.AreFiltersValid());
					Click(form, "btNext");
					Execute(form, wizard);
				});
			});

			string create = StandInFiles.ReadLog(dataFile).Single(c => c.StartsWith("CREATE EVENT SESSION", StringComparison.Ordinal));
			Assert.Contains("AND (duration >= (1000))", create);
		}

		// A filter of the event, then one for all events joined to it by AND: when the server
		// refuses the session at the first Finish, the second Finish sends the same filters.
		[Fact]
		public void FinishAgainAfterTheServerRefusedTheSessionSendsTheSameFilters()
		{
			string dataFile = StandInFiles.Copy("eventsprofiler-server.standin");
			File.WriteAllText(dataFile, "match: CREATE EVENT SESSION\ntimes: 1\nerror: 25631 | The event session could not be created.\n\n" + File.ReadAllText(dataFile));
			List<string> messages = null;
			RunWithConnection(dataFile, mainWindow =>
			{
				RunWizard(mainWindow, (form, wizard) =>
				{
					TraceModel model = wizard.Presenter;
					FiltersView filtersView = NextToFilters(form, wizard);
					filtersView.AddFilter(0, "sql_batch_completed", "duration", ">=", "1000");
					filtersView.AddFilter(2, null, "database_name", "=", "db");
					DevExpress.XtraEditors.ComboBoxEdit cbOperator = Field<DevExpress.XtraEditors.ComboBoxEdit>(filtersView, "cbOperator");
					cbOperator.SelectedItem = cbOperator.Properties.Items.Cast<object>().Single(o => o.ToString() == "AND");
					Click(form, "btNext");
					Devart.SytaTor.SqlServer.Trace.Views.ColumnsView columnsView = Assert.IsType<Devart.SytaTor.SqlServer.Trace.Views.ColumnsView>(wizard.GetPageView("Columns"));
					WaitFor(() => model.Columns.AvailableColumns.Count > 0 && !model.Columns.IsLoading() && !columnsView.IsWaiting);
					Button finish = Field<Button>(form, "finishButton");
					messages = GuiSteps.AnswerMessages(texts =>
					{
						Click(form, "Finish");
						WaitFor(() => texts.Count == 1 && !wizard.IsExecuting && finish.Enabled);
					});
					Execute(form, wizard);
				});
			});

			Assert.Contains("could not be created", Assert.Single(messages));
			string create = StandInFiles.ReadLog(dataFile).Last(c => c.StartsWith("CREATE EVENT SESSION", StringComparison.Ordinal));
			Assert.Contains(" AND (duration >= (1000) AND sqlserver.database_name = N'db'))", create);
		}

		// The Stop Trace command of the trace window stops the session; closing the window
		// drops it. The statements reach the server in order.
		[Fact]
		public void TraceCommandsRunTheSessionLifecycle()
		{
			string dataFile = StandInFiles.Copy("eventsprofiler-server.standin");
			RunWithConnection(dataFile, mainWindow =>
			{
				SqlServerProfilerDocument document = OpenTraceWindow(mainWindow);
				ToolStripMenuItem stop = mainWindow.FindMenuItem("ServerEventProfiler", "Stop Trace");
				stop.PerformClick();
				ServiceManager.Documents.CloseDocument(document, SaveOptions.NoSave);
			});

			List<string> log = StandInFiles.ReadLog(dataFile);
			string create = log.Single(c => c.StartsWith("CREATE EVENT SESSION", StringComparison.Ordinal));
			string name = create.Substring("CREATE EVENT SESSION [".Length, "devart_".Length + 32);
			Assert.Matches("^devart_[0-9a-f]{32}$", name);
			int start = log.FindIndex(c => c == "ALTER EVENT SESSION [" + name + "] ON SERVER STATE = START");
			int stop = log.FindIndex(c => c == "ALTER EVENT SESSION [" + name + "] ON SERVER STATE = STOP");
			int reset = log.FindIndex(c => c.Contains("ON SERVER DROP TARGET package0.event_file"));
			int drop = log.FindIndex(c => c == "DROP EVENT SESSION [" + name + "] ON SERVER");
			Assert.True(log.IndexOf(create) < start && start < stop && stop < reset && reset < drop, string.Join(Environment.NewLine, log));
		}

		// The reader of the running session puts the event read from its file into the
		// trace window's grid; its statement goes to the clipboard.
		[Fact]
		public void EventsReadShowInTheGridAndScriptToTheClipboard()
		{
			string dataFile = StandInFiles.Copy("eventsprofiler-server.standin");
			RunWithConnection(dataFile, mainWindow =>
			{
				SqlServerProfilerDocument document = OpenTraceWindow(mainWindow);
				try
				{
					ProfilerControl view = Assert.IsType<ProfilerControl>(((ToolWindowHost)document.Window).Control);
					ActionsGridView grid = Field<ActionsGridView>(view, "gridView");
					WaitFor(() => Enumerable.Range(0, grid.RowCount).Any(r => Equals(grid.GetRowCellValue(r, "Name"), "SQL Batch Completed")),
						() => "rows: " + string.Join(", ", Enumerable.Range(0, grid.RowCount).Select(r => grid.GetRowCellValue(r, "Name"))) + "; log: " + string.Join(" / ", StandInFiles.ReadLog(dataFile).Select(c => c.Length > 60 ? c.Substring(0, 60) : c)));
					int row = Enumerable.Range(0, grid.RowCount).First(r => Equals(grid.GetRowCellValue(r, "Name"), "SQL Batch Completed"));
					Assert.Equal("SELECT 1", grid.GetRowCellValue(row, "TextData"));

					// Tracing stops first, so that no more rows arrive while one is selected.
					mainWindow.FindMenuItem("ServerEventProfiler", "Stop Trace").PerformClick();
					TraceDataSource traceData = Field<TraceDataSource>(document, "traceData");
					WaitFor(() => grid.RowCount == traceData.Count);
					row = Enumerable.Range(0, grid.RowCount).First(r => Equals(grid.GetRowCellValue(r, "Name"), "SQL Batch Completed"));
					grid.ClearSelection();
					grid.SelectRow(row);
					CommandTarget popup = Field<CommandTarget>(view, "popupProvider");
					Assert.Equal(CommandStatus.Success, popup.InvokeCommand(ServiceManager.Commands.FindCommand("ScriptChangesToClipboard", "Document"), grid.GetSelectedRows()));
					Assert.Equal("SELECT 1", Clipboard.GetText().Trim());
				}
				finally
				{
					ServiceManager.Documents.CloseDocument(document, SaveOptions.NoSave);
				}
			});
			Assert.Contains(StandInFiles.ReadLog(dataFile), c => c.Contains("fn_xe_file_target_read_file"));
		}

		// A new trace's tab (the name Save As proposes) is its server's and template's name;
		// File > Save As writes the trace document as .ssp and File > Open opens it again
		// through its factory: the session's events, filters and columns come back and the
		// session is created anew.
		[Fact]
		public void DocumentSavesAsSspAndLoadsAgain()
		{
			string dataFile = StandInFiles.Copy("eventsprofiler-server.standin");
			string fileName = Path.Combine(Path.GetDirectoryName(dataFile), "trace.ssp");
			RunWithConnection(dataFile, mainWindow =>
			{
				SqlServerProfilerDocument document = OpenTraceWindow(mainWindow);
				// A new trace is named after its server and template, with one extension.
				Assert.Equal(new[] { "Events" + ("standin:" + dataFile).Replace(':', '_').Replace('/', '_') + " (Slow batches).ssp" }, mainWindow.DocumentCaptions);
				Func<string> saveFilter = GuiSteps.ChooseFile(fileName);
				mainWindow.FindMenuItem("File", "Save As...").PerformClick();
				Assert.Equal(SqlTraceSR.DocumentProfilerFileFilter, saveFilter());
				Assert.Equal(new[] { "trace.ssp" }, mainWindow.DocumentCaptions);
				ServiceManager.Documents.CloseDocument(document, SaveOptions.NoSave);

				Func<string> openFilter = GuiSteps.ChooseFile(fileName);
				mainWindow.FindMenuItem("File", "Open...").PerformClick();
				Assert.Contains(SqlTraceSR.DocumentProfilerFileFilter, openFilter());
				SqlServerProfilerDocument loaded = ServiceManager.Documents.OfType<SqlServerProfilerDocument>().Single();
				try
				{
					Assert.NotNull(loaded.Window);
					Assert.False(loaded.IsNew);
					Assert.True(loaded.IsSessionDefined());
					Assert.Equal(fileName, loaded.FileName);
				}
				finally
				{
					ServiceManager.Documents.CloseDocument(loaded, SaveOptions.NoSave);
				}
			});

			System.Xml.Linq.XElement saved = System.Xml.Linq.XDocument.Load(fileName).Root;
			Assert.Equal("SerializationModel", saved.Name.LocalName);
			Assert.Equal("1.0", (string)saved.Attribute("Version"));
			Assert.Equal(new[] { "connection", "document" }, saved.Elements().Select(e => e.Name.LocalName).Take(2).ToArray());
			Assert.Contains("sql_batch_completed", saved.ToString());
			List<string> log = StandInFiles.ReadLog(dataFile);
			string[] creates = log.Where(c => c.StartsWith("CREATE EVENT SESSION", StringComparison.Ordinal)).ToArray();
			Assert.True(creates.Length == 2, string.Join(Environment.NewLine, creates));
			Assert.All(creates, c => Assert.Contains("sqlserver.sql_batch_completed", c));
		}

		// The template the General page preselects is applied once the wizard has read the
		// server: its events, actions, filters and columns are chosen, and Finish sends them.
		[Fact]
		public void TemplateChosenOnTheGeneralPageGivesTheSession()
		{
			string dataFile = StandInFiles.Copy("eventsprofiler-server.standin");
			RunWithConnection(dataFile, mainWindow =>
			{
				RunWizard(mainWindow, (form, wizard) =>
				{
					TraceModel model = wizard.Presenter;
					NextToEvents(form, model);
					Assert.Equal("Slow batches", model.Properties.GetTemplate().Name);
					EventsView eventsView = Assert.IsType<EventsView>(wizard.GetPageView("Events"));
					DevExpress.XtraGrid.GridControl grid = Field<DevExpress.XtraGrid.GridControl>(eventsView, "grvwAvailableEvents");
					WaitFor(() => !model.IsBusy && grid.DataSource == model.Events.Events);
					Assert.Empty(((Control)wizard.GetPageView("General")).Controls.Find("waitOverlay", false));
					Assert.Equal(new[] { "sql_batch_completed" }, model.Events.Events.Where(e => e.Checked).Select(e => ((SessionEvent)e).Name).ToArray());
					Assert.Equal(new[] { "sql_text", "username" }, model.Actions.Actions.Where(a => a.Checked).Select(a => ((EventAction)a).Name).ToArray());
					Assert.Equal(2, model.Filters.GetFilters().Count);
					Assert.Equal(new[] { "batch_text", "duration" }, model.Columns.SelectedColumns.Select(c => c.Name).ToArray());
					Execute(form, wizard);
				});
			});

			string create = StandInFiles.ReadLog(dataFile).Single(c => c.StartsWith("CREATE EVENT SESSION", StringComparison.Ordinal));
			Assert.Contains("ADD EVENT sqlserver.sql_batch_completed(ACTION(sqlserver.sql_text,sqlserver.username) WHERE ", create);
			Assert.Contains(" AND (duration >= (1000) AND [CE79811F-1A80-40E1-8F5D-7445A3F375E7].sqlserver.database_name = N'db'))", create);
		}

		// A template event that the server lacks is named in a warning and left out with its
		// filters; the rest of the template is applied.
		[Fact]
		public void TemplateEventTheServerLacksIsLeftOutWithItsFilters()
		{
			string dataFile = StandInFiles.Copy("eventsprofiler-server.standin");
			File.WriteAllLines(dataFile, File.ReadAllLines(dataFile).Where(l => !l.Contains("| sql_batch_completed | execution |")));
			List<string> messages = null;
			RunWithConnection(dataFile, mainWindow =>
			{
				RunWizard(mainWindow, (form, wizard) =>
				{
					TraceModel model = wizard.Presenter;
					Button next = Field<Button>(form, "nextButton");
					GeneralView general = Assert.IsType<GeneralView>(model.Engine.GetPageView("General"));
					WaitFor(() => model.Connection != null && model.Connection.IsOpen && !general.IsWaiting && next.Enabled);
					messages = GuiSteps.AnswerMessages(texts =>
					{
						next.PerformClick();
						WaitFor(() => texts.Count > 0 && !model.IsBusy && model.Actions.Actions.Any(a => a.Checked));
					});
					Assert.Empty(model.Filters.GetFilters());
					model.Filters.LoadFromTemplate();
					Assert.Empty(model.Filters.GetFilters());
					Assert.Equal(new[] { "sql_text", "username" }, model.Actions.Actions.Where(a => a.Checked).Select(a => ((EventAction)a).Name).ToArray());
				});
			});

			Assert.Contains("sql_batch_completed event not found", Assert.Single(messages));
		}

		// Change Trace Properties opens the wizard on the running session (its events,
		// actions and filters, no template); Finish, pressed on the General page at once, creates
		// the session anew once the wizard has read the server.
		[Fact]
		public void ChangeTracePropertiesOpensTheWizardFilledFromTheSession()
		{
			string dataFile = StandInFiles.Copy("eventsprofiler-server.standin");
			RunWithConnection(dataFile, mainWindow =>
			{
				OpenTraceWindow(mainWindow);
				RunWizard(mainWindow, (form, wizard) =>
				{
					TraceModel model = wizard.Presenter;
					Assert.False(model.UseTemplate);
					Assert.Equal(new[] { "sql_batch_completed" }, model.Events.Events.Where(e => e.Checked).Select(e => ((SessionEvent)e).Name).ToArray());
					Assert.Equal(new[] { "sql_text", "username" }, model.Actions.Actions.Where(a => a.Checked).Select(a => ((EventAction)a).Name).ToArray());
					Assert.Equal(2, model.Filters.GetFilters().Count);
					Execute(form, wizard);
				}, "Change Trace Properties");
			});

			// The session is made again with its event, actions and both filters.
			string[] creates = StandInFiles.ReadLog(dataFile).Where(c => c.StartsWith("CREATE EVENT SESSION", StringComparison.Ordinal)).ToArray();
			Assert.Equal(2, creates.Length);
			Assert.Contains("ADD EVENT sqlserver.sql_batch_completed(ACTION(sqlserver.sql_text,sqlserver.username) WHERE ", creates[1]);
			Assert.Contains(" AND (duration >= (1000) AND ", creates[1]);
			Assert.Contains("sqlserver.database_name = N'db'))", creates[1]);
		}

		/// <summary>
		/// Runs the wizard from Profile Server Events with its template and the sql_batch_completed
		/// event ticked, executes it and returns the trace document it opened.
		/// </summary>
		private static SqlServerProfilerDocument OpenTraceWindow(MainForm mainWindow)
		{
			RunWizard(mainWindow, (form, wizard) =>
			{
				NextToEvents(form, wizard.Presenter);
				CheckEvent(wizard, "sql_batch_completed");
				Execute(form, wizard);
			});
			SqlServerProfilerDocument document = ServiceManager.Documents.OfType<SqlServerProfilerDocument>().Single();
			Assert.NotNull(document.Window);
			return document;
		}

		/// <summary>
		/// Clicks Profile Server Events (or the command named) and runs the steps once the wizard's
		/// form shows; returns when the form has closed.
		/// </summary>
		private static void RunWizard(MainForm mainWindow, Action<WizardForm, TraceProfilerWizard> steps, string command = "Profile Server Events")
		{
			Exception failure = null;
			SytaTor.Tests.DataExportImport.GuiHostRun.WhenOpen<WizardForm>(form =>
			{
				try
				{
					steps(form, (TraceProfilerWizard)Field<WizardBase>(form, "wizard"));
				}
				catch (Exception ex)
				{
					failure = ex;
				}
				finally
				{
					if (!form.IsDisposed && form.Visible)
					{
						form.Close();
					}
				}
			});
			ToolStripMenuItem profile = mainWindow.FindMenuItem("ServerEventProfiler", command);
			Assert.True(profile.Enabled);
			profile.PerformClick();
			if (failure != null)
			{
				throw new Exception("The wizard failed: " + failure.Message, failure);
			}
		}

		/// <summary>
		/// Ticks sql_batch_completed on the Events page and goes on to the Filters page; returns its
		/// view once the page has read the server.
		/// </summary>
		private static FiltersView NextToFilters(WizardForm form, TraceProfilerWizard wizard)
		{
			TraceModel model = wizard.Presenter;
			NextToEvents(form, model, false);
			CheckEvent(wizard, "sql_batch_completed");
			Click(form, "btNext");
			ActionsView actionsView = Assert.IsType<ActionsView>(wizard.GetPageView("Actions"));
			WaitFor(() => !model.Actions.IsBusy() && !actionsView.IsWaiting);
			Click(form, "btNext");
			FiltersView filtersView = Assert.IsType<FiltersView>(wizard.GetPageView("Filters"));
			WaitFor(() => model.Filters.GetComparators().Count > 0 && !model.Filters.IsBusy() && !filtersView.IsWaiting);
			return filtersView;
		}

		/// <summary>
		/// Waits for the General page to take the connection (opened, with Extended Events) and
		/// moves to the Events page, which reads the server's events; without a template the user
		/// unticks Use template first.
		/// </summary>
		private static void NextToEvents(WizardForm form, TraceModel model, bool useTemplate = true)
		{
			Button next = Field<Button>(form, "nextButton");
			GeneralView general = Assert.IsType<GeneralView>(model.Engine.GetPageView("General"));
			WaitFor(() => model.Connection != null && model.Connection.IsOpen && !general.IsWaiting && Field<GeneralPageModel>(general, "model") != null && next.Enabled);
			if (!useTemplate)
			{
				Field<DevExpress.XtraEditors.CheckEdit>(general, "checkEditUseTemplate").Checked = false;
			}
			next.PerformClick();
			WaitFor(() => model.Events.Events.Count == 2 && !model.Events.IsWorkerBusy());
		}

		/// <summary>
		/// Ticks the event by a click on its check box on the Events page, unless it is ticked.
		/// </summary>
		private static void CheckEvent(TraceProfilerWizard wizard, string name)
		{
			EventsListItem item = wizard.Presenter.Events.Events.Single(e => ((SessionEvent)e).Name == name);
			DevExpress.XtraGrid.GridControl grid = Field<DevExpress.XtraGrid.GridControl>(wizard.GetPageView("Events"), "grvwAvailableEvents");
			WaitFor(() => grid.DataSource == wizard.Presenter.Events.Events);
			if (!item.Checked)
			{
				GuiSteps.ClickCell(grid, grid.Rows.Cast<DataGridViewRow>().Single(r => r.DataBoundItem == item).Index, grid.Columns["Checked"].Index);
			}
			Assert.True(item.Checked);
		}

		/// <summary>
		/// Clicks Finish: the session is created on a worker, then the trace window opens; the
		/// wizard's Close button ends it.
		/// </summary>
		private static void Execute(WizardForm form, TraceProfilerWizard wizard)
		{
			Button finish = Field<Button>(form, "finishButton");
			WaitFor(() => finish.Enabled);
			finish.PerformClick();
			WaitFor(() => wizard.TraceDocument != null && !wizard.IsExecuting && finish.Text == "Close",
				() => string.Format("session {0}, document {1}, executing {2}, button {3}, result {4}", wizard.TraceSession != null, wizard.TraceDocument != null, wizard.IsExecuting, finish.Text, Field<WizardResult>(wizard, "wizardResult").Description));
			WizardResult result = Field<WizardResult>(wizard, "wizardResult");
			Assert.True(result.State != WizardResultState.Error, result.Description);
			finish.PerformClick();
		}

		private static void Click(WizardForm form, string name)
		{
			Button button = Field<Button>(form, name == "btNext" ? "nextButton" : "finishButton");
			WaitFor(() => button.Enabled);
			button.PerformClick();
		}

		/// <summary>
		/// Connects to the stand-in in the Database Explorer (the wizard's current connection)
		/// and runs the steps in the GUI host, the awaits of the wizard continuing on its thread.
		/// </summary>
		private static void RunWithConnection(string dataFile, Action<MainForm> steps)
		{
			GuiHostRunner.Run(mainWindow =>
			{
				GuiSteps.Connect("Data Source=standin:" + dataFile);
				SynchronizationContext saved = SynchronizationContext.Current;
				bool autoInstall = WindowsFormsSynchronizationContext.AutoInstall;
				WindowsFormsSynchronizationContext.AutoInstall = false;
				SynchronizationContext.SetSynchronizationContext(new ThreadSynchronizationContext(mainWindow));
				try
				{
					steps((MainForm)mainWindow);
				}
				finally
				{
					// A trace window a failed step left open is closed first, so that closing the
					// host does not ask about it.
					foreach (SqlServerProfilerDocument document in ServiceManager.Documents.OfType<SqlServerProfilerDocument>())
					{
						ServiceManager.Documents.CloseDocument(document, SaveOptions.NoSave);
					}
					SynchronizationContext.SetSynchronizationContext(saved);
					WindowsFormsSynchronizationContext.AutoInstall = autoInstall;
				}
			});
		}

		private static T Field<T>(object owner, string name)
		{
			for (Type type = owner.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (field != null)
				{
					return (T)field.GetValue(owner);
				}
			}
			throw new MissingFieldException(owner.GetType().Name, name);
		}

		/// <summary>
		/// Pumps the GUI thread's messages (the wizard's loads finish there) until the condition
		/// holds, for at most 20 seconds.
		/// </summary>
		private static void WaitFor(Func<bool> condition, Func<string> state = null)
		{
			DateTime until = DateTime.Now.AddSeconds(20);
			while (!condition())
			{
				Form message = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().FullName.Contains("MessageBox") && f.Visible);
				if (message != null)
				{
					string text = string.Join(" | ", message.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(message)));
					message.Close();
					throw new InvalidOperationException("A message was shown: " + text);
				}
				if (DateTime.Now > until)
				{
					throw new TimeoutException("The events profiler did not get there in time" + (state != null ? " (" + state() + ")." : "."));
				}
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}
	}
}
