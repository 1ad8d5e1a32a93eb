/*
 * Profiles SQL Server scripts by turning on session plan and statistics options, running each
 * statement, and turning the showplan XML result sets into profiler elements grouped with the time
 * and I/O statistics parsed from server info messages. In regular mode RegularRun prepares the
 * session, GetBatchPlans sends each statement through ProcessStatement and ProfileStatement, and
 * the collected PlanEntry list becomes a ProfilerHistoryElement. In live mode StartInternal goes
 * through StartProfileMonitor, which creates a LiveProfiler that both the statement loop and
 * LiveQueryMonitor callbacks update under its lock; changes are raised through the Monitor*
 * events. _statistics keeps running totals that GetProfilerProperties reads. ReadPlan loads a
 * saved showplan document by splitting it into one plan per batch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using Devart.Common;

using Devart.SytaTor.Common.SqlServer;
using Devart.SytaTor.Data;
using Devart.SytaTor.QueryProfiler;
using Devart.SytaTor.SqlServer.Profiler;
using Devart.SytaTor.SqlServer.Profiler.Models;
using Devart.SytaTor.SqlServer.Profiler.Statistics;
using Devart.SytaTor.SqlServer.Profiler.Statistics.TreeView.Virtual;
using s84U;
using Devart.Shell;
using Devart.Shell.Common.Utils;

using CancelableCommand = Devart.SytaTor.CancelableCommand;

namespace Devart.SytaTor.SqlServer
{
	internal class SqlServerQueryProfiler : SqlProfiler, IQueryMonitor
	{
		/// <summary>
		/// Running totals for the whole run: CollectResults adds each completed statement's
		/// statistics. GetProfilerProperties reads it, so it must be non-null; StartInternal
		/// creates it only for version numbers at or above 9000000, and Cleanup sets it back to
		/// null.
		/// </summary>
		private QueryStatistics _statistics;
		/// <summary>
		/// Non-null only while StartProfileMonitor runs. Many methods switch between live and
		/// regular behaviour by testing this field for null.
		/// </summary>
		private LiveProfiler _liveProfiler;

        private bool _liveStatisticsEnabled;
		public bool LiveStatisticsEnabled
		{
			get => _liveStatisticsEnabled;
			set => _liveStatisticsEnabled = value;
		}

		/// <summary>
		/// Gets a value indicating is wait statistics supported.
		/// </summary>
		public bool IsWaitStatsSupported
		{
			get
			{
				if (ConnectionSupport == null)
				{
					return false;
				}

				IServerInformation serverInformation = ConnectionSupport.ServerInformation;
				// Wait statistics need a version number at or above 11000000 and a server whose
				// IsSqlAzure property is false. The property value is unboxed straight to bool.
				return serverInformation.ServerVersionNumber >= 11000000 && !(bool)((IPropertyProvider)serverInformation).GetProperty("IsSqlAzure");
			}
		}

		/// <summary>
		/// Set to true only after MonitorWaits has created and started the event session. The stop
		/// and read steps for wait statistics do nothing while it is false.
		/// </summary>
		private bool _waitEventsReady = false;
		/// <summary>
		/// Monitor for the current GetBatchPlans call, and null outside it. It is non-null whenever
		/// _liveProfiler is set, which ProcessStatement relies on when it hands over a timeout
		/// token.
		/// </summary>
		private LiveQueryMonitor _waitsGatherer;

        public event EventHandler<EventArgs<ILiveQueryProfilerElement>> MonitorStarted;

        public event EventHandler<EventArgs<IQueryProfilerElement>> MonitorProgress;

        public event EventHandler<EventArgs<ILiveQueryProfilerElement>> MonitorCompleted;

        public event EventHandler<EventArgs<ILiveQueryProfilerElement>> MonitorCanceled;

        /// <summary>
        /// Pairs one deserialized plan with the statistics gathered for it. Statistic stays null
        /// for plans loaded by ReadPlan, so CreateProfileElement adds no statistic node for them.
        /// </summary>
        struct PlanEntry
        {
            public ShowPlanXML Plan { get; set; }

            public QueryStatistics Statistic { get; set; }
        }

        /// <summary>
        /// Holds the latest history element of one live run. Every public member takes _lock
        /// because it is called both from monitor event handlers and from the statement loop;
        /// private helpers expect the caller to hold the lock already.
        /// </summary>
        private class LiveProfiler
		{
			private readonly object _lock = new object();
			private readonly string _query;
			private ProfilerHistoryElement _plan;
            public LiveProfiler(string sqlText) => _query = sqlText;

            /// <summary>
            /// Stays true until GetLiveStatistics stores a profile. StartProfileMonitor uses it to
            /// decide whether it must raise a completion from the batch results itself.
            /// </summary>
            public bool IsFirstPlan
            {
                get
                {
                    lock (_lock)
                    {
                        return _plan == null;
                    }
                }
            }

            /// <summary>
            /// Written by OnStatementCompleted, outside any lock on reads; OnMonitorProgress
            /// forwards progress only while it is true.
            /// </summary>
            public bool IsRewriteQuery { get; private set; }

            public void OnPlanChanged(ShowPlanXML newPlan)
			{
				lock (_lock)
				{
					// Takes the first plan still flagged Live, whatever its hash. It is null
					// before any profile exists, and then no merge happens.
					var liveProfile = FindLiveElement(((ProfilerElement)_plan)?.Elements, null, out _);
					if (liveProfile != null)
					{
						MergeLiveNodes(newPlan, liveProfile);
					}
				}
			}

			/// <summary>
			/// Flags the current live plan as canceled and returns it so the caller can rebuild a
			/// profile from it. Returns null when no live plan is stored.
			/// </summary>
			public ShowPlanXML OnPlanCanceled()
			{
				lock (_lock)
				{
					var liveProfile = FindLiveElement(((ProfilerElement)_plan)?.Elements, null, out _);
					if (liveProfile != null)
					{
						liveProfile.LiveCanceled = true;
					}

					return liveProfile;
				}
			}

			public LiveQueryProfilerElement OnStatementCompleted(ShowPlanXML plan, DataTable properties)
			{
				lock (_lock)
				{
					// Only the first completed statement, arriving while no profile is stored,
					// builds one. Later calls set the flag to false and return null, so
					// MonitorStarted fires at most once per run.
					IsRewriteQuery = _plan == null;

					return IsRewriteQuery ? GetLiveStatistics(plan, null, properties) : null;
				}
			}

			public LiveQueryProfilerElement RewriteQuery(ShowPlanXML plan, QueryStatistics statistic, DataTable properties)
			{
				lock (_lock)
				{
					return GetLiveStatistics(plan, statistic, properties);
				}
			}
			/// <summary>
			/// Builds profile nodes for the plan. With no stored profile it creates a new history
			/// element from the query text, the current time and duration 0. Otherwise it copies
			/// the previous node list, replaces nodes whose live plan has a matching unique ID, and
			/// appends the rest, keeping the original text, date and duration. Returns the previous
			/// and the new profile.
			/// </summary>
			private LiveQueryProfilerElement GetLiveStatistics(ShowPlanXML plan, QueryStatistics statistic, DataTable properties)
			{
				var newProfile = _plan;
				List<IQueryProfilerElement> newPlanNodes = GetPlanNodes(plan, statistic);
				List<IQueryProfilerElement> prevPlanNodes = newProfile == null ? null : new List<IQueryProfilerElement>(((ProfilerElement)newProfile).Elements);

				// Adds the result time to the caller's table. It uses the first profile's date, so
				// every later update shows the original time.
				properties.Rows.Add("ProfilingResultTime", SqlProfiler.ConvertDateToString(newProfile == null ? DateTime.Now : newProfile.Date));

				if (prevPlanNodes != null)
				{
					for (int index = 0; index < newPlanNodes.Count; index++)
					{
						IQueryProfilerElement newNode = newPlanNodes[index];
						// Looking for the plan node which can be updated.
						var bp = (BatchProperties)newNode.Data;
						string id = bp.GetUniqueID();
						// Matches only nodes whose plan is still Live. A node whose plan has
						// finished is never replaced, so a new node with the same ID is appended.
						ShowPlanXML oldPlan = FindLiveElement(prevPlanNodes, id, out int i);
						if (oldPlan != null)
						{
							// It can be updated.
							plan.Live = false;
							// Example: the previous list has 2 nodes and the new plan gives 2
							// nodes, one of which matches index 0. That node replaces index 0 and
							// the other is appended, leaving 3 nodes.
							prevPlanNodes[i] = newNode;
						}
						else
						{
							// It can not be updated, just add.
							prevPlanNodes.Add(newNode);
						}
					}
				}

				// A later profile reuses the first profile's SqlText, Date and Duration and takes
				// only the merged nodes and the new properties.
				_plan = newProfile == null 
                    ? new ProfilerHistoryElement(_query, DateTime.Now, 0, properties, newPlanNodes) 
                    : new ProfilerHistoryElement(newProfile.SqlText, newProfile.Date, newProfile.Duration, properties, prevPlanNodes);

				return new LiveQueryProfilerElement(newProfile, _plan);
			}

			// Look for already added plan node
			private ShowPlanXML FindLiveElement(IList<IQueryProfilerElement> profiles, string queryHash, out int index)
			{
				if (profiles != null)
				{
					for (int i = 0; i < profiles.Count; i++)
					{
						IQueryProfilerElement profile = profiles[i];
						IQueryProfilerElement graph = profile.FindElement(ProfilerElementType.QueryPlanGraph);
						var planVm = graph.Data as ShowPlanXMLViewModel;
						if (planVm != null && planVm.Plan.Live)
						{
							if (queryHash != null)
							{
								var bp = (BatchProperties)profile.Data;
								if (bp.GetUniqueID() != queryHash)
								{
									continue;
								}
							}
							index = i;
							return planVm.Plan;
						}
					}
				}

				index = -1;
				return null;
			}

			// We merge new plan node with the old one considering operation node id.
			// Query hash remains the same for the new plan.
			private void MergeLiveNodes(ShowPlanXML planFrom, ShowPlanXML planTo)
			{
				var statementVisitor = new StatementVisitor();
				var prevStatements = planTo.GetStatementsWithQueryPlan();
				var newStatements = planFrom.GetStatementsWithQueryPlan();

				for (int i = 0; i < newStatements.Count; i++)
				{
					for (int j = 0; j < prevStatements.Count; j++)
					{
						if (newStatements[i].QueryHash == prevStatements[j].QueryHash)
						{
							BaseStmtInfoType oldStmt = prevStatements[j];
							oldStmt.Accept(statementVisitor);
							RelOpType[] oldRelops = statementVisitor.RelOps.ToArray();
							// The visitor accumulates operators across walks, so it is cleared
							// between statements; otherwise the new array would also hold the old
							// operators.
							statementVisitor.RelOps.Clear();

							BaseStmtInfoType newStmt = newStatements[i];
							newStmt.Accept(statementVisitor);
							RelOpType[] newRelops = statementVisitor.RelOps.ToArray();
							statementVisitor.RelOps.Clear();

							for (int k = 0; k < oldRelops.Length; k++)
							{
								RelOpType oldRelop = oldRelops[k];
								int oldId = oldRelop.NodeId;
								for (int l = 0; l < newRelops.Length; l++)
								{
									if (newRelops[l].NodeId == oldId)
									{
										newRelops[l].ActiveTime = oldRelop.ActiveTime;
										break;
									}
								}
							}

							planFrom.HasLiveStatistics = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// Walks a statement depth first and collects every RelOpType it reaches, including those
		/// under UDFs, stored procedures, cursor operations, conditional branches and receive
		/// plans, in visit order.
		/// </summary>
		private class StatementVisitor : IStatementVisitor
		{
		    private readonly List<RelOpType> _relOps;

		    public List<RelOpType> RelOps => _relOps;

		    public StatementVisitor() => _relOps = new List<RelOpType>();

			public void Visit(StmtCursorType item)
			{
				CursorPlanType cursorPlan = item.CursorPlan;
				// A cursor statement without operations adds nothing.
				if (cursorPlan.Operation == null)
				{
					return;
				}

				for (var i = 0; i < cursorPlan.Operation.Length; i++)
				{
					Visit(cursorPlan.Operation[i]);
				}
			}

			public void Visit(CursorPlanTypeOperation item)
			{
				RelOpType relop = item.QueryPlan.RelOp;
				Visit(relop);

				if (item.UDF != null)
				{
					for (var i = 0; i < item.UDF.Length; i++)
					{
						Visit(item.UDF[i]);
					}
				}
			}

			public void Visit(FunctionType item)
			{
				if (item.Statements == null)
				{
					return;
				}

				foreach (BaseStmtInfoType stmt in item.Statements)
				{
					stmt.Accept(this);
				}
			}

			public void Visit(StmtCondType item)
			{
				StmtCondTypeCondition condition = item.Condition;
				if (condition.QueryPlan != null)
				{
					Visit(condition.QueryPlan.RelOp);
				}

				if (condition.UDF != null)
				{
					for (var i = 0; i < condition.UDF.Length; i++)
					{
						Visit(condition.UDF[i]);
					}
				}

				// Then is visited with no null check, while Else is optional.
				Visit(item.Then);

				if (item.Else != null)
				{
					Visit(item.Else);
				}
			}

			public void Visit(StmtCondTypeThen item)
			{
				foreach (BaseStmtInfoType stmt in item.Statements)
				{
					stmt.Accept(this);
				}
			}

			public void Visit(StmtCondTypeElse item)
			{
				foreach (BaseStmtInfoType stmt in item.Statements)
				{
					stmt.Accept(this);
				}
			}

			public void Visit(StmtSimpleType item)
			{
				if (item.QueryPlan != null)
				{
					Visit(item.QueryPlan.RelOp);
				}

				if (item.UDF != null)
				{
					for (var i = 0; i < item.UDF.Length; i++)
					{
						Visit(item.UDF[i]);
					}
				}

				if (item.StoredProc != null)
				{
					Visit(item.StoredProc);
				}
			}

			public void Visit(StmtReceiveType item)
			{
				if (item.ReceivePlan == null)
				{
					return;
				}

				for (var i = 0; i < item.ReceivePlan.Length; i++)
				{
					Visit(item.ReceivePlan[i]);
				}
			}

			public void Visit(ReceivePlanTypeOperation item)
			{
				if (item.QueryPlan == null)
				{
					return;
				}

				Visit(item.QueryPlan.RelOp);
			}

			/// <summary>
			/// Each operator is added before its children, so parents come first in RelOps.
			/// </summary>
			public void Visit(RelOpType item)
			{
				_relOps.Add(item);

				RelOpBaseType baseOp = item.Item;
				if (baseOp == null)
				{
					return;
				}

				// Child operators are found by reflection on a property named RelOp of the
				// concrete operator type. A missing property means a leaf.
				System.Reflection.PropertyInfo prop = baseOp.GetType().GetProperty("RelOp");
				if (prop == null)
				{
					return;
				}

				if (prop.PropertyType == typeof (RelOpType))
				{
					if (prop.GetValue(baseOp, null) is RelOpType relOp)
					{
						Visit(relOp);
					}

					return;
				}

				if (prop.PropertyType == typeof (RelOpType[]))
				{
					var ops = (RelOpType[])prop.GetValue(baseOp, null);

					for (var i = 0; i < ops.Length; i++)
					{
						Visit(ops[i]);
					}
					return;
				}

				// Any RelOp property whose type is neither RelOpType nor RelOpType[] throws, so
				// new operator shapes need handling here.
				throw new InvalidOperationException();
			}
		}

		/// <summary>
		/// Maps each plan type to its view model so that
		/// ViewModelFactory.Create(statement.GetType()) in CreateProfileElement can build the
		/// property grid, and registers each view model with PlanDescriptionProvider. Registration
		/// runs for each new instance.
		/// </summary>
		public SqlServerQueryProfiler()
		{
			// Register BaseStmtInfoType's viewmodels
			ViewModelFactory.Register<ShowPlanXML, ShowPlanXMLViewModel>();
			ViewModelFactory.Register<BaseStmtInfoType, StatementViewModel>();
			ViewModelFactory.Register<StmtSimpleType, SimpleStatementViewModel>();
			ViewModelFactory.Register<StmtCondType, ConditionStatementViewModel>();
			ViewModelFactory.Register<StmtCondTypeThen, ThenViewModel>();
			ViewModelFactory.Register<StmtCondTypeElse, ElseViewModel>();
			ViewModelFactory.Register<StmtCursorType, CursorStatementViewModel>();
			ViewModelFactory.Register<CursorPlanTypeOperation, CursorOperationViewModel>();
			ViewModelFactory.Register<StmtReceiveType, ReceiveStatementViewModel>();
			ViewModelFactory.Register<ReceivePlanTypeOperation, ReceivePlanTypeOperationViewModel>();
			ViewModelFactory.Register<StmtUseDbType, UseDatabaseStatementViewModel>();
			ViewModelFactory.Register<RelOpType, RelOperationViewModel>();
			ViewModelFactory.Register<FunctionType, FunctionViewModel>();

			// Register the supported types
			PlanDescriptionProvider.RegisterComponent<ShowPlanXMLViewModel>();
			PlanDescriptionProvider.RegisterComponent<SimpleStatementViewModel>();
			PlanDescriptionProvider.RegisterComponent<ConditionStatementViewModel>();
			PlanDescriptionProvider.RegisterComponent<ThenViewModel>();
			PlanDescriptionProvider.RegisterComponent<ElseViewModel>();
            PlanDescriptionProvider.RegisterComponent<CursorStatementViewModel>();
			PlanDescriptionProvider.RegisterComponent<CursorOperationViewModel>();
			PlanDescriptionProvider.RegisterComponent<ReceiveStatementViewModel>();
			PlanDescriptionProvider.RegisterComponent<ReceivePlanTypeOperationViewModel>();
			PlanDescriptionProvider.RegisterComponent<UseDatabaseStatementViewModel>();
			PlanDescriptionProvider.RegisterComponent<RelOperationViewModel>();
			PlanDescriptionProvider.RegisterComponent<FunctionViewModel>();
		}

		/// <summary>
		/// Returns null when the XML is malformed, the root is not ShowPlanXML in the showplan
		/// namespace, there is no BatchSequence, or there are no batches. Only XmlException is
		/// caught, so deserializer errors propagate. XmlResolver is null, so no external resources
		/// are resolved during Load.
		/// </summary>
		public override IQueryProfilerElement ReadPlan(TextReader reader)
		{
			try
			{
				var document = new XmlDocument { XmlResolver = null };
				document.Load(reader);
				var namespaceManager = new XmlNamespaceManager(document.NameTable);
				// XPath in SelectSingleNode needs the showplan namespace bound to a prefix;
				// unprefixed names would not match the namespaced elements.
				namespaceManager.AddNamespace("plan", "http://schemas.microsoft.com/sqlserver/2004/07/showplan");

				XmlNode showPlanNode = document.SelectSingleNode("/plan:ShowPlanXML", namespaceManager);
				if (showPlanNode == null)
				{
					return null;
				}

				XmlNode batchSequenceNode = showPlanNode.SelectSingleNode("//plan:BatchSequence", namespaceManager);
				if (batchSequenceNode == null)
				{
					return null;
				}

				// Each batch is deserialized as a separate show-plan document
				var batchDocument = new XmlDocument();
				// Builds a ShowPlanXML > BatchSequence skeleton from shallow imports that keep the
				// outer elements without their children.
				XmlNode batchContainer = batchDocument.AppendChild(batchDocument.ImportNode(showPlanNode, false)).AppendChild(batchDocument.ImportNode(batchSequenceNode, false));
				var plans = new List<PlanEntry>();
				var serializer = new XmlSerializer(typeof(ShowPlanXML));
				foreach (XmlNode batchNode in batchSequenceNode.SelectNodes("./plan:Batch", namespaceManager))
				{
					// Each pass puts exactly one batch into the skeleton, deserializes the whole
					// document and stores its XML. RemoveAll then empties the container, so a file
					// with 3 batches gives 3 plans of one batch each.
					batchContainer.AppendChild(batchDocument.ImportNode(batchNode, true));
					var plan = (ShowPlanXML)serializer.Deserialize(new StringReader(batchDocument.OuterXml));
					plan.Xml = batchDocument.OuterXml;
					plans.Add(new PlanEntry { Plan = plan });
					batchContainer.RemoveAll();
				}

				if (plans.Count == 0)
				{
					return null;
				}

				// No SQL text, duration 0, an empty properties table, and no statistics in the
				// entries.
				return new ProfilerHistoryElement(string.Empty, DateTime.Now, 0, new DataTable("Properties"), GetPlanNodes(plans.ToArray()));
			}
			catch (XmlException)
			{
				return null;
			}
		}

		/// <summary>
		/// Builds a Header element holding BatchProperties (the statement's property table,
		/// statement ID and query hash). Its children are the graph view model, text and XML nodes
		/// that share one property-grid view model, an optional statistics node, and the raw plan.
		/// Name falls back to the statement type when the text is empty.
		/// </summary>
		public static ProfilerElement CreateProfileElement(ShowPlanXML plan, BaseStmtInfoType statement, QueryStatistics queryStatistic)
		{
			if (plan == null)
			{
				throw new ArgumentNullException(nameof(plan));
			}

			if (statement == null)
			{
				throw new ArgumentNullException(nameof(statement));
			}

			// not all servers provide sql-query at the show-plan
			plan.SqlQuery = statement.StatementText;

			var additionalItems = new List<ProfilerElement>();

			AbstractCellTreeListData propertyGridViewModel = ViewModelFactory.Create(statement.GetType(), new object[] { statement });
			var planVm = new ShowPlanXMLViewModel(plan, propertyGridViewModel);
			additionalItems.Add(new ProfilerElement(ProfilerElementType.QueryPlanGraph, planVm));
			additionalItems.Add(new ProfilerElement(ProfilerElementType.QueryPlanText, propertyGridViewModel));
			additionalItems.Add(new ProfilerElement(ProfilerElementType.QueryPlanXml, propertyGridViewModel));

			if (queryStatistic != null)
			{
				additionalItems.Add(new ProfilerElement(ProfilerElementType.QueryPlanStatistic, new QueryStatisticViewModel(queryStatistic)));
			}
			additionalItems.Add(new ProfilerElement(ProfilerElementType.QueryPlanResultXml, plan));

			var batch = new BatchProperties(GetBatchProperties(statement), statement.StatementId, statement.QueryHash);
			var profileElement = new ProfilerElement(
				ProfilerElementType.Header,
				batch,
				additionalItems)
			{ HasWarning = planVm.HasWarnings, Name = string.IsNullOrEmpty(statement.StatementText) ? statement.StatementType : statement.StatementText };

			return profileElement;
		}

		private static List<IQueryProfilerElement> GetPlanNodes(ShowPlanXML plan, QueryStatistics stat)
		{
			var live = plan.Live;
			// Live plans give only statements that carry a query plan; others give every
			// statement. The same stat object is attached to each statement's element.
			List<BaseStmtInfoType> statements = live ? plan.GetStatementsWithQueryPlan() : plan.GetStatements();
			var profileElements = new List<IQueryProfilerElement>(statements.Count);
			foreach (BaseStmtInfoType statement in statements)
			{
				profileElements.Add(CreateProfileElement(plan, statement, stat));
			}
			return profileElements;
		}

		private static List<IQueryProfilerElement> GetPlanNodes(IList<PlanEntry> plans)
		{
			var nodes = new List<IQueryProfilerElement>();
			for (var i = 0; i < plans.Count; i++)
			{
				nodes.AddRange(GetPlanNodes(plans[i].Plan, plans[i].Statistic));
			}
			return nodes;
		}

		/// <summary>
		/// Flattens the statement's properties, as seen through TypeDescriptor, into Name/Value
		/// rows.
		/// </summary>
		private static DataTable GetBatchProperties(object batch)
		{
			TypeDescriptionProvider batchProvider = TypeDescriptor.GetProvider(batch);
			System.ComponentModel.ICustomTypeDescriptor batchDescriptor = batchProvider.GetTypeDescriptor(batch);

			Attribute[] attributes = { };
			PropertyDescriptorCollection properties = batchDescriptor.GetProperties(attributes);
			var result = new DataTable("Properties");
			result.Columns.Add("Name");
			result.Columns.Add("Value");

			GetProperties(result, properties, batch, null);

			return result;
		}

		/// <summary>
		/// Expandable properties recurse with names joined by " -&gt; ", for example "Parent -&gt;
		/// Child". Trace-flag arrays become text, and other values go through their converter and
		/// are trimmed.
		/// </summary>
		private static void GetProperties(DataTable result, PropertyDescriptorCollection properties, object instance, string parentName)
		{
			for (var i = 0; i < properties.Count; i++)
			{
				PropertyDescriptor descriptor = properties[i];
				TypeConverter converter = descriptor.Converter;
				object descriptorValue = descriptor.GetValue(instance);
				string name = (string.IsNullOrEmpty(parentName) ? string.Empty : parentName + " -> ") + descriptor.DisplayName;

				if (converter is ExpandableObjectConverter)
				{
					GetProperties(result, converter.GetProperties(descriptorValue), descriptorValue, name);
					continue;
				}

				if (converter is XmlJoinedStringTypeConverter)
				{
					var traceFlagListType = descriptorValue as TraceFlagListType[];

					if (traceFlagListType == null)
					{
						continue;
					}

					// Example: one compile-time entry with flags 1 and 2 gives "{ IsCompileTime:
					// True, Flags: [1,2] }", and entries are joined with ", ".
					string value = string.Join(", ", traceFlagListType.Select(ft => $"{{ {nameof(TraceFlagListType.IsCompileTime)}: {ft.IsCompileTime}, Flags: [" + string.Join(",", ft.TraceFlag.Select(f => f.Value)) + "] }"));
					result.Rows.Add(name, value);
					continue;
				}

				result.Rows.Add(name, converter.ConvertToString(descriptorValue).Trim());
			}
		}

		/// <summary>
		/// Subscribes to InfoMessage only while fn runs and unsubscribes in finally, even when fn
		/// throws. Each message is tried against the parse-and-compile, execution-time and I/O
		/// parsers in that order, and the first match is added to stats.
		/// </summary>
		private static T PropagateStatistic<T>(Devart.Data.SqlServer.SqlConnection connection, QueryStatistics stats, Func<T> fn)
		{
			void MessageReceived(object sender, Devart.Data.SqlServer.SqlInfoMessageEventArgs e)
			{
				if (ParseAndCompileTimeReport.TryParse(e.Message, out var msg))
				{
					stats += msg;
					return;
				}

				if (ExecutionTimeReport.TryParse(e.Message, out var exec))
				{
					stats += exec;
					return;
				}

				if (InputOutputReport.TryParse(e.Message, out var io))
				{
					stats += io;
				}
			}

			connection.InfoMessage += MessageReceived;
			try
			{
				return fn();
			}
			finally
			{
				connection.InfoMessage -= MessageReceived;
			}
		}

		/// <summary>
		/// Used on cancellation: marks the live plan canceled and raises MonitorCanceled with a
		/// profile rebuilt from that plan without statistics.
		/// </summary>
		private void OnMonitorPlanChanged()
		{
			if (_liveProfiler != null)
			{
				ShowPlanXML liveProfile = _liveProfiler.OnPlanCanceled();
				if (liveProfile != null)
				{
                    MonitorCanceled?.Invoke(this, new EventArgs<ILiveQueryProfilerElement>(_liveProfiler.RewriteQuery(liveProfile, null, GetProfilerProperties())));
				}
			}
		}

		private LiveQueryMonitor TryRunFetchStatement(CancelableCommand command)
		{
			if (_liveProfiler == null)
			{
				return null;
			}

			command.CommandText = "SELECT @@SPID";
			var monitor = new LiveQueryMonitor(ConnectionSupport, Convert.ToInt32(command.ExecuteScalar()));
			monitor.PlanChanged += OnMonitorPlanResults;
			monitor.TraceReceived += OnMonitorProgress;
			return monitor;
		}

        /// <summary>
        /// Rows: connection string, server version, four time rows, then scan count and logical
        /// reads for each table, named like "[T] -&gt; …". The result-time row is added only when a
        /// time is given, and wait statistics are attached to the table rather than added as rows.
        /// </summary>
        private DataTable GetProfilerProperties(DateTime? resultTime = null, DataTable waitStatistics = null)
		{
			var profilerProperties = new StatisticsDataTable("Properties");
			profilerProperties.Columns.Add("Name");
			profilerProperties.Columns.Add("Value");

			profilerProperties.Rows.Add("ConnectionString", ConnectionSupport.ConnectionString);
			profilerProperties.Rows.Add("ServerVersion", ConnectionSupport.ServerInformation.ServerVersion);

			profilerProperties.Rows.Add($"{MsSqlProfilerSR.ExecutionTime} -> {MsSqlProfilerSR.CpuTime}", _statistics.ExecutionTimeStatistic.CpuTime);
			profilerProperties.Rows.Add($"{MsSqlProfilerSR.ExecutionTime} -> {MsSqlProfilerSR.ElapsedTime}", _statistics.ExecutionTimeStatistic.ElapsedTime);
			profilerProperties.Rows.Add($"{MsSqlProfilerSR.ParseAndCompileTime} -> {MsSqlProfilerSR.CpuTime}", _statistics.ParseAndCompileTimeStatistic.CpuTime);
			profilerProperties.Rows.Add($"{MsSqlProfilerSR.ParseAndCompileTime} -> {MsSqlProfilerSR.ElapsedTime}", _statistics.ParseAndCompileTimeStatistic.ElapsedTime);

			for (var i = 0; i < _statistics.InputOutputStatistics.Count; i++)
			{
				InputOutputReport report = _statistics.InputOutputStatistics[i];
				profilerProperties.Rows.Add($"[{report.TableName}] -> {MsSqlProfilerSR.ScanCount}", report.ScanCount);
				profilerProperties.Rows.Add($"[{report.TableName}] -> {MsSqlProfilerSR.LogicalReads}", report.LogicalReads);
			}

			profilerProperties.WaitStats = waitStatistics;

			if (resultTime.HasValue)
			{
				profilerProperties.Rows.Add("ProfilingResultTime", ConvertDateToString(resultTime.Value));
			}

			return profilerProperties;
		}

		/// <summary>
		/// Seven columns in the same order as the row values added by
		/// PrepareWaitStatistics(command). Timestamp is stored as text.
		/// </summary>
		private static DataTable PrepareWaitStatistics()
		{
			var results = new DataTable();
			results.Columns.Add(new DataColumn("EventName", typeof(string)) { Caption = "Event Name" });
			results.Columns.Add(new DataColumn("Timestamp", typeof(string)) { Caption = "Timestamp" });
			results.Columns.Add(new DataColumn("WaitType", typeof(string)) { Caption = "Wait Type" });
			results.Columns.Add(new DataColumn("Duration", typeof(long)) { Caption = "Duration" });
			results.Columns.Add(new DataColumn("SignalDuration", typeof(long)) { Caption = "Signal Duration" });
			results.Columns.Add(new DataColumn("TransactionID", typeof(long)) { Caption = "Transaction ID" });
			results.Columns.Add(new DataColumn("PlanHandle", typeof(string)) { Caption = "Plan Handle" });
			return results;
		}

		/// <summary>
		/// Runs statements in order and stops at the first cancellation check. Wait statistics are
		/// read only when the loop ends without an exception. In finally, live mode raises
		/// cancellation if the run was cancelled, then detaches the monitor, and the field is
		/// always reset.
		/// </summary>
		private Tuple<IList<PlanEntry>, DataTable> GetBatchPlans(CancelableCommand command, IDbScript dbScript)
		{
			_waitsGatherer = TryRunFetchStatement(command);
			try
			{
				var profilePlanList = new List<PlanEntry>(dbScript.Statements.Count);
				foreach (SqlStatement statement in dbScript.Statements)
				{
					if (IsCancelling)
					{
						break;
					}

                    ProcessStatement(command, statement.Text, profilePlanList);
                }

				return new Tuple<IList<PlanEntry>, DataTable>(profilePlanList, PrepareWaitStatistics(command));
			}
			finally
			{
				if (_waitsGatherer != null)
				{
					if (IsCancelling)
					{
						OnMonitorPlanChanged();
					}

					StopWaitsGather(_waitsGatherer);
				}
				_waitsGatherer = null;
			}
		}

		/// <summary>
		/// Finds the cached plan whose SQL text equals the query exactly and frees only that plan
		/// handle. ExecuteScalar keeps only the first matching handle. Permission errors become a
		/// warning and the statement still runs; other SQL errors propagate.
		/// </summary>
		private void FreeProcCache(CancelableCommand command, string query)
		{
			ISchemaObjectNameConverter nameConverter = ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<ISchemaObjectNameConverter>();
			try
			{
				// Safe escaping the single quote symbols
				command.CommandText = $"SELECT\r\nplan_handle\r\nFROM\r\nsys.dm_exec_cached_plans\r\nCROSS APPLY\r\nsys.dm_exec_sql_text(plan_handle) AS st\r\nWHERE st.text = '{nameConverter.DoubleStringQuote(query)}'";
				var value = command.ExecuteScalar() as byte[];
				if (value != null)
				{
					string plan_handle = value.ToHexWithPrefix();
					ServiceManager.Output?.OutputString("Debug", string.Format(ProviderSR.ProfilerFreePlanCacheLog, plan_handle), false);
					command.CommandText = $"DBCC FREEPROCCACHE ({plan_handle})";
					command.ExecuteNonQuery();
				}
			}
			catch (Devart.Data.SqlServer.SqlException ex)
			{
				const int serverSeverity = 14;
				const int errViewServerStatePermissionDenied = 300;
				const int errSecuritySecurableVewServerState = 2571;
				// Severity 14 with message 300 or 2571 is treated as missing permission; the
				// option's label, with '&' removed, goes into the warning.
				if (ex.Class == serverSeverity
					&& (ex.Number == errViewServerStatePermissionDenied || ex.Number == errSecuritySecurableVewServerState))
				{
					string optionsFreeQueryCache = MsSqlRes.MsSqlProfilerOptionsControl_chkFreeQueryPlanCache_Text.Replace("&", string.Empty);
					ReportWarning(string.Format(MsSqlProfilerSR.NotEnoughPermissionToUseOption, optionsFreeQueryCache) + " " + (ex.Errors.Count > 0 ? ex.Errors[0].Message : ex.Message));
					return;
				}
				throw;
			}
		}

		/// <summary>
		/// Drops clean buffers from the data cache before the run. Only severity 14 with message
		/// 2571 becomes a warning; other errors propagate.
		/// </summary>
		private void RemoveCleanBuffers(CancelableCommand command)
		{
			try
			{
				// Clear the data cache
				command.CommandText = "DBCC DROPCLEANBUFFERS";
				command.ExecuteNonQuery();
			}
			catch (Devart.Data.SqlServer.SqlException ex)
			{
				const int serverSeverity = 14;
				const int errSecuritySecurableVewServerState = 2571;
				if (ex.Class == serverSeverity
					&& ex.Number == errSecuritySecurableVewServerState)
				{
					string optionCleanBuffers = MsSqlRes.MsSqlProfilerOptionsControl_chkRemoveCleanBuffers_Text.Replace("&", string.Empty);
					ReportWarning(string.Format(MsSqlProfilerSR.NotEnoughPermissionToUseOption, optionCleanBuffers) + " " + ex.Message);
					return;
				}
				throw;
			}
		}

		/// <summary>
		/// Does nothing unless wait statistics are supported. It first drops any event session
		/// matching the cursor's LIKE pattern, because the CREATE uses a fixed name and would fail
		/// if that session still existed. It then creates and starts a ring-buffer session for this
		/// connection.
		/// </summary>
		private void MonitorWaits(CancelableCommand command)
		{
			if (IsWaitStatsSupported)
			{
				try
				{
					// Clean-up old session
					command.CommandText = "DECLARE SQLSentryWaitsCursor CURSOR FAST_FORWARD\r\nFOR\r\nSELECT name FROM sys.dm_xe_sessions\r\nWHERE name LIKE 'SQLSentryWaitTracker_%'\r\n\r\nOPEN SQLSentryWaitsCursor\r\n\r\nDECLARE @name NVARCHAR(256)\r\nFETCH NEXT FROM SQLSentryWaitsCursor INTO @name\r\nWHILE @@FETCH_STATUS = 0\r\nBEGIN\r\nIF EXISTS(SELECT * FROM sys.server_event_sessions WHERE name=@name)\r\nBEGIN\r\nEXEC('DROP EVENT SESSION [' + @name + '] ON SERVER')\r\nEND\r\nFETCH NEXT FROM SQLSentryWaitsCursor INTO @name\r\nEND\r\n\r\nCLOSE SQLSentryWaitsCursor\r\nDEALLOCATE SQLSentryWaitsCursor";
					command.ExecuteNonQuery();

					// The session filters wait events on this connection's session: the server puts
					// its @@SPID into the session's WHERE clause (an event predicate takes no
					// variables, so the text is run as dynamic SQL).
					string createSession = "CREATE EVENT SESSION [SQLSentryWaitTracker-59-635936620779170531] ON SERVER\r\nADD EVENT  sqlos.wait_info\r\n(\r\n    ACTION(sqlserver.transaction_id)\r\n    WHERE (opcode = 1 AND duration > 0 and sqlserver.session_id = 59)\r\n),\r\nADD EVENT  sqlos.wait_info_external\r\n(\r\n    ACTION(sqlserver.transaction_id)\r\n    WHERE (opcode = 1 AND duration > 0 and sqlserver.session_id = 59)\r\n)\r\nADD TARGET package0.ring_buffer(SET max_memory=4096, max_events_limit=0)\r\nWITH (EVENT_RETENTION_MODE=ALLOW_SINGLE_EVENT_LOSS,\r\n      MAX_DISPATCH_LATENCY=1 SECONDS)\r\nALTER EVENT SESSION [SQLSentryWaitTracker-59-635936620779170531]\r\nON SERVER\r\nSTATE=START";
					command.CommandText = "DECLARE @createSession nvarchar(max) = REPLACE(N'" + createSession.Replace("'", "''") + "', N'sqlserver.session_id = 59', N'sqlserver.session_id = ' + CAST(@@SPID AS nvarchar(10)))\r\nEXEC (@createSession)";
					command.ExecuteNonQuery();
					_waitEventsReady = true;
				}
				catch (Devart.Data.SqlServer.SqlException ex)
				{
					const int serverSeverity = 16;
					const int msgXevent = 297;
					const int errNoXeventsCreateIn2008 = 15247;
					// Severity 16 with message 297 or 15247 is treated as missing rights: the flag
					// stays false and profiling continues without wait data.
					if (ex.Class == serverSeverity
						&& (ex.Number == msgXevent || ex.Number == errNoXeventsCreateIn2008))
					{
						// Not Enough Rights
						_waitEventsReady = false;
						return;
					}
					throw;
				}
			}
		}

		/// <summary>
		/// Stops and drops the fixed-name session. The name must match the one used in MonitorWaits
		/// and PrepareWaitStatistics(command).
		/// </summary>
		private void StopWaitsGather(CancelableCommand command)
		{
			if (IsWaitStatsSupported && _waitEventsReady)
			{
				command.CommandText = "IF EXISTS(SELECT * FROM sys.server_event_sessions WHERE name='SQLSentryWaitTracker-59-635936620779170531')\r\nBEGIN\r\nALTER EVENT SESSION [SQLSentryWaitTracker-59-635936620779170531]\r\nON SERVER\r\nSTATE=STOP\r\nEND\r\n\r\nIF EXISTS(SELECT * FROM sys.server_event_sessions WHERE name='SQLSentryWaitTracker-59-635936620779170531')\r\nBEGIN\r\nDROP EVENT SESSION [SQLSentryWaitTracker-59-635936620779170531] ON SERVER\r\nEND";
				command.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Gets a wait statistics.
		/// </summary>
		/// <param name="command">The command.</param>
		/// <returns>Wait statistics if successful; otherwise null.</returns>
		private DataTable PrepareWaitStatistics(CancelableCommand command)
		{
			if (!IsWaitStatsSupported || !_waitEventsReady)
			{
				return null;
			}

			DataTable results = PrepareWaitStatistics();
			// Reads the seven fields of each ring-buffer event and moves the event timestamp by
			// the hour offset between the server's UTC and local clocks.
			command.CommandText = "SELECT\r\n    event_data.value('(event/@name)[1]', 'varchar(50)') AS event_name,\r\n    DATEADD(hh,\r\n        DATEDIFF(hh, GETUTCDATE(), CURRENT_TIMESTAMP),\r\n        event_data.value('(event/@timestamp)[1]', 'datetime2')) AS [timestamp],\r\n    event_data.value('(event/data[@name=\"wait_type\"]/text)[1]', 'nvarchar(4000)') AS [wait_type],\r\n    event_data.value('(event/data[@name=\"duration\"]/value)[1]', 'bigint') AS[duration],\r\n    event_data.value('(event/data[@name=\"signal_duration\"]/value)[1]', 'bigint') AS[signal_duration],\r\n    event_data.value('(event/action[@name=\"transaction_id\"]/value)[1]', 'bigint') AS[transaction_id],\r\n    event_data.value('(event/action[@name=\"plan_handle\"]/value)[1]', 'nvarchar(4000)') AS[plan_handle]\r\nFROM\r\n(SELECT XEvent.query('.') AS event_data\r\n    FROM\r\n    (--Cast the target_data to XML\r\n        SELECT CAST(target_data AS XML) AS TargetData\r\n        FROM sys.dm_xe_session_targets st\r\n        JOIN sys.dm_xe_sessions s\r\n            ON s.address = st.event_session_address\r\n        WHERE name = 'SQLSentryWaitTracker-59-635936620779170531'\r\n          AND target_name = 'ring_buffer'\r\n    ) AS Data\r\n    -- Split out the Event Nodes\r\n    CROSS APPLY TargetData.nodes('RingBufferTarget/event') AS XEventData(XEvent)\r\n) AS tab (event_data)";
			using (Devart.Data.SqlServer.SqlDataReader reader = (Devart.Data.SqlServer.SqlDataReader)command.ExecuteReader())
			{
				// Scans result sets until one whose first row has seven columns including
				// event_name. It copies every row of that set and stops; cancellation also ends
				// the scan.
				do
				{
					if (reader.Read())
					{
						const int columns = 7;
						if (reader.FieldCount == columns
							&& reader.GetOrdinal("event_name") > -1)
						{
							do
							{
								// The timestamp is formatted with "G" in the current culture, so
								// the table holds text and not a date.
								results.Rows.Add(reader.GetValue("event_name"), reader.GetDateTime("timestamp").ToString("G"), reader.GetValue("wait_type"), reader.GetValue("duration"), reader.GetValue("signal_duration"), reader.GetValue("transaction_id"), reader.GetValue("plan_handle"));
							}
							while (reader.Read());
							break;
						}
					}
				}
				while (!IsCancelling && reader.NextResult());
			}
			return results;
		}

		/// <summary>
		/// Only detaches the two handlers TryRunFetchStatement attached.
		/// </summary>
		private void StopWaitsGather(LiveQueryMonitor tracer)
		{
			tracer.PlanChanged -= OnMonitorPlanResults;
			tracer.TraceReceived -= OnMonitorProgress;
		}

		/// <summary>
		/// Order matters: buffers are dropped before the statistics options go on, and the wait
		/// session starts before the statements run. In finally the session stops before the
		/// options are turned off, which happens even when the run fails.
		/// </summary>
		private Tuple<IList<PlanEntry>, DataTable> RegularRun(CancelableCommand command, IDbScript dbScript)
		{
			if (Convert.ToBoolean(ServiceManager.Options.GetValue("SqlProfiler", "ProfilerRemoveCleanBuffers")))
			{
				RemoveCleanBuffers(command);
			}
			SetStatistics(command, true);
			MonitorWaits(command);

			try
			{
				return GetBatchPlans(command, dbScript);
			}
			finally
			{
				StopWaitsGather(command);
				SetStatistics(command, false);
			}
		}

		/// <summary>
		/// Treats the current result set as a plan only when it has exactly one string column. It
		/// reads just its first row. Other shapes, or XML that is not a showplan, give null. In
		/// live mode operator active times from the stored live plan are merged in before
		/// returning.
		/// </summary>
		private ShowPlanXML GetPlan(IDataReader reader)
		{
			if (!reader.Read()
				|| reader.FieldCount != 1
				|| reader.GetFieldType(0) != typeof(string))
			{
				return null;
			}
			try
			{
				// Read plan xml
				string plansxml = reader.GetString(0);

				var serializer = new XmlSerializer(typeof(ShowPlanXML));
				var plan = (ShowPlanXML)serializer.Deserialize(new StringReader(plansxml));

				plan.Xml = plansxml;
				plan.Actual = !PlanOnly;

				if (_liveProfiler != null)
				{
                    _liveProfiler.OnPlanChanged(plan);
				}

				return plan;
			}
			catch (InvalidOperationException)
			{
				// Just silently skip the xml data if this is not a ShowPlan xml data
				return null;
			}

		}

		/// <summary>
		/// When the option is on, the statement's cached plan is freed first, so the statement is
		/// not served from an existing plan. In live mode a linked cancellation source bounds the
		/// monitor and is cancelled in finally after the statement. In plan-only mode errors are
		/// reported and the script continues; otherwise they stop it.
		/// </summary>
		private void ProcessStatement(CancelableCommand command, string queryText, List<PlanEntry> planEntries)
		{
			if (Convert.ToBoolean(ServiceManager.Options.GetValue("SqlProfiler", "ProfilerFreeQueryPlanCache")))
			{
				FreeProcCache(command, queryText);
			}

			CancellationTokenSource timeoutSource = null;
			if (_liveProfiler != null)
			{
				timeoutSource = GetLinkedCancellation();
				_waitsGatherer.SetCancelTimeout(timeoutSource.Token);
			}

			try
			{
				ProfileStatement(command, queryText, planEntries);
			}
			catch (Exception ex)
			{
				// ignore the profiling error (still can get statistics)
				if (PlanOnly)
				{
					// but show it as profiler error
					ReportError(ex);
				}
				else
				{
					throw;
				}
			}
			finally
			{
				timeoutSource?.Cancel();
			}
		}

		/// <summary>
		/// Walks every result set. A new plan result set closes the previous plan, which is emitted
		/// with the statistics gathered since it. Example: sets [rows, P1, rows, P2] emit P1 when
		/// P2 arrives and P2 after the loop. Emission goes to planEntries in regular mode and to
		/// MonitorCompleted in live mode.
		/// </summary>
		private void ProfileStatement(CancelableCommand command, string queryText, List<PlanEntry> planEntries)
		{
			var connection = (Devart.Data.SqlServer.SqlConnection)command.Connection;
			command.CommandText = queryText;
			IDataReader reader = PropagateStatistic(connection, _statistics, () => command.ExecuteReader());
			try
			{
				ShowPlanXML plan = null;
				var statistic = new QueryStatistics();
				var stats = new QueryStatistics();
				do
				{
					if (IsCancelling)
					{
						// Cancelling drops the pending plan without emitting it; the reader is
						// still disposed in finally.
						return;
					}

					ShowPlanXML next = GetPlan(reader);
					if (next != null)
					{
						if (plan != null)
						{
							if (_liveProfiler == null)
							{
								planEntries.Add(CollectResults(plan, statistic));
							}
							else
							{
                                OnMonitorCompleted(_liveProfiler.RewriteQuery(plan, statistic, GetProfilerProperties()));
                            }

                            // Starts fresh statistics for the plan just taken, so each plan gets
                            // only the messages received after it.
                            statistic = new QueryStatistics();
						}

						plan = next;
					}
					statistic += stats;
					stats = new QueryStatistics();
				}
				while (!IsCancelling && PropagateStatistic(connection, stats, () => command.NextResult(reader)));
				if (plan != null)
				{
					statistic += stats;
					if (_liveProfiler != null)
					{
						OnMonitorCompleted(_liveProfiler.RewriteQuery(plan, statistic, GetProfilerProperties()));
					}
					else
					{
						planEntries.Add(CollectResults(plan, statistic));
					}
				}
			}
			finally
			{
				reader?.Dispose();
			}
		}

		/// <summary>
		/// Adds the plan's statistics to the run totals before packing the entry.
		/// </summary>
		private PlanEntry CollectResults(ShowPlanXML plan, QueryStatistics statistic)
		{
			_statistics += statistic;

			var entry = new PlanEntry();
			entry.Plan = plan;
			entry.Statistic = statistic;
			return entry;
		}

		/// <summary>
		/// Runs the regular pipeline while the live profiler is set. If no profile was stored by
		/// monitor callbacks or by the statement loop, it raises one completion built from the
		/// batch results and wait statistics. _liveProfiler is always cleared, so later runs use
		/// regular mode.
		/// </summary>
		private void StartProfileMonitor()
		{
			_liveProfiler = new LiveProfiler(queryText);
			try
			{
				Tuple<IList<PlanEntry>, DataTable> plans = GetProfilerResults<Tuple<IList<PlanEntry>, DataTable>>(RegularRun);

				if (_liveProfiler.IsFirstPlan)
				{
					var profileHistory = new ProfilerHistoryElement(queryText, DateTime.Now, 0, GetProfilerProperties(DateTime.Now, plans.Item2), GetPlanNodes(plans.Item1));
					OnMonitorCompleted(new LiveQueryProfilerElement(null, profileHistory));
				}
			}
			finally
			{
				_liveProfiler = null;
			}
		}

		/// <summary>
		/// Called by the profiler to check if the query is liveprofilable.
		/// <br/>if it's pointed that query is not profilable then it won't be profiled.
		/// </summary>
		/// <param name="script">The script.</param>
		/// <returns>Error message explaining why it can not be profiled; or null if it's profilable.</returns>
		protected override string CheckQueryForProfiling(IDbScript script)
		{
			if (ConnectionSupport.ServerInformation.ServerVersionNumber >= 9000000) // 2005+
			{
				// The live check applies only when live statistics are requested and the run is
				// not plan-only.
				if (!PlanOnly && LiveStatisticsEnabled && !((IPropertyProvider)ConnectionSupport.ServerInformation).IsPropertySupported("SupportsQueryMonitoring"))
				{
					return MsSqlProfilerSR.NotLiveProfilable;
				}

				return null; // No check on 2005+, but no support for 2000, sorry
			}

			return MsSqlProfilerSR.NotProfilable;
		}

		protected override void Cleanup()
		{
			base.Cleanup();
			// After cleanup GetProfilerProperties cannot be used until StartInternal runs again.
			_statistics = null;
		}

		protected override ProfilerHistoryElement GetProfilerInfo()
		{
			Tuple<IList<PlanEntry>, DataTable> plans = GetProfilerResults<Tuple<IList<PlanEntry>, DataTable>>(RegularRun);
			// The regular path passes no result time, so the properties get no ProfilingResultTime
			// row.
			return new ProfilerHistoryElement(queryText, DateTime.Now, 0, GetProfilerProperties(null, plans.Item2), GetPlanNodes(plans.Item1));
		}

		protected override IQueryProfilerElement StartInternal()
		{
			if (ConnectionSupport.ServerInformation.ServerVersionNumber >= 9000000)
			{
				_statistics = new QueryStatistics();
			}

			// Live mode returns null because its results arrive through the Monitor* events rather
			// than as a return value.
			if (!PlanOnly && LiveStatisticsEnabled && ((IPropertyProvider)ConnectionSupport.ServerInformation).IsPropertySupported("SupportsQueryMonitoring"))
			{
				StartProfileMonitor();
				return null;
			}

			return base.StartInternal();
		}

		private void OnMonitorPlanResults(object sender, ShowPlanXML e)
		{
            // Handles the monitor's PlanChanged event; only the first completion produces an
            // element and raises MonitorStarted.
            LiveQueryProfilerElement ls = _liveProfiler.OnStatementCompleted(e, GetProfilerProperties());
			if (ls != null)
			{
				MonitorStarted?.Invoke(this, new EventArgs<ILiveQueryProfilerElement>(ls));
			}
		}

		void OnMonitorProgress(object sender, IQueryProfilerElement e)
		{
			// Progress is forwarded only after this run's first profile was built from a monitor
			// completion.
			if (_liveProfiler.IsRewriteQuery)
			{
				MonitorProgress?.Invoke(this, new EventArgs<IQueryProfilerElement>(e));
			}
		}

		private void OnMonitorCompleted(ILiveQueryProfilerElement e) =>
            MonitorCompleted?.Invoke(this, new EventArgs<ILiveQueryProfilerElement>(e));

		private void SetStatistics(CancelableCommand command, bool statisticsOn)
		{
			// Skipped on Azure Synapse and applied when ConnectionSupport is null. Plan-only runs
			// use SHOWPLAN_XML, under which SQL Server returns plans without executing the
			// statements.
			if (ConnectionSupport == null || !(bool)((IPropertyProvider)ConnectionSupport.ServerInformation).GetProperty("IsAzureSynapse"))
			{
				// Query plan
				SetOption(command, PlanOnly ? "SHOWPLAN_XML" : "STATISTICS XML", statisticsOn);

				// Time statistics
				SetOption(command, "STATISTICS TIME", statisticsOn);

				// I/O statistics
				SetOption(command, "STATISTICS IO", statisticsOn);
			}
		}

		private static void SetOption(CancelableCommand command, string option, bool statisticsOn)
		{
			string sqlStatisticsOn = statisticsOn ? "ON" : "OFF";
			// Example: ("STATISTICS IO", true) sends "SET STATISTICS IO ON".
			command.CommandText = "SET " + option + " " + sqlStatisticsOn;
			command.ExecuteNonQuery();
		}
	}
}
