using System.IO;

namespace Devart.SytaTor.QueryProfiler
{
	/// <summary>
	/// A provider's query profiler (resolved from the provider's container).
	/// </summary>
	public interface IQueryProfiler
	{
		/// <summary>
		/// Reads an execution plan (the server's plan XML); null when the text is no plan.
		/// </summary>
		IQueryProfilerElement ReadPlan(TextReader reader);

		/// <summary>
		/// The database the query is profiled in; empty for the connection's own.
		/// </summary>
		string Database { get; set; }

		/// <summary>
		/// Profiles the query on the connection: runs it with the server's statistics switched on
		/// (with planOnly, only gets its estimated plans) and returns the result.
		/// </summary>
		IQueryProfilerElement Start(IDataConnectionSupport connection, string query, bool planOnly);
	}
}
