namespace Devart.SytaTor.QueryProfiler
{
	/// <summary>
	/// An item of a profiling result (a plan, a query, statistics) that a profiler view shows.
	/// </summary>
	public interface IQueryProfilerElement
	{
		ProfilerElementType ElementType { get; }
	}
}
