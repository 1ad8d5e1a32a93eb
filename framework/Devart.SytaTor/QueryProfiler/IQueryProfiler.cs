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
	}
}
