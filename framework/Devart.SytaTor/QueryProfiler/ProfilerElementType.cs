namespace Devart.SytaTor.QueryProfiler
{
	/// <summary>
	/// The kind of a profiling result item. The profiler (SqlServerQueryProfiler) and the views
	/// that show its items name the same kinds differently: each such name is the same value.
	/// </summary>
	public enum ProfilerElementType
	{
		/// <summary>
		/// An execution plan (the graphical plan of a statement).
		/// </summary>
		Plan,

		/// <summary>
		/// The graphical execution plan of a statement.
		/// </summary>
		QueryPlanGraph = Plan,

		/// <summary>
		/// The graphical execution plan of a statement.
		/// </summary>
		GraficalExecutionPlan = Plan,

		/// <summary>
		/// The graphical execution plan of a statement.
		/// </summary>
		DiagramProfilerNode = Plan,

		/// <summary>
		/// A statement of a profiled batch (its properties; the other items are its children).
		/// </summary>
		Header,

		/// <summary>
		/// A statement of a profiled batch.
		/// </summary>
		Query = Header,

		/// <summary>
		/// The plan of a statement as a tree of operations.
		/// </summary>
		QueryPlanText,

		/// <summary>
		/// The plan of a statement as a tree of operations.
		/// </summary>
		ExecutionPlanText = QueryPlanText,

		/// <summary>
		/// The operations of a statement's plan ordered by cost.
		/// </summary>
		QueryPlanXml,

		/// <summary>
		/// The operations of a statement's plan ordered by cost.
		/// </summary>
		TopOperations = QueryPlanXml,

		/// <summary>
		/// The plan XML of a statement.
		/// </summary>
		QueryPlanResultXml,

		/// <summary>
		/// The plan XML of a statement.
		/// </summary>
		ExecutionPlanXml = QueryPlanResultXml,

		/// <summary>
		/// The statistics (time, table I/O) of a statement.
		/// </summary>
		QueryPlanStatistic,

		/// <summary>
		/// The statistics (time, table I/O) of a statement.
		/// </summary>
		QueryStatistics = QueryPlanStatistic,

		/// <summary>
		/// The table I/O of a statement.
		/// </summary>
		TableIO = QueryPlanStatistic,

		/// <summary>
		/// A profiling result (the history element: the run's properties over its statements).
		/// </summary>
		Statistics,

		/// <summary>
		/// A snapshot of a profile taken while the query runs.
		/// </summary>
		LiveElement,

		/// <summary>
		/// The statistics of the plan's operators read while the query runs.
		/// </summary>
		OperatorsStatistics
	}
}
