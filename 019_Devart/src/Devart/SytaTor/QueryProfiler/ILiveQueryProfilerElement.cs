namespace Devart.SytaTor.QueryProfiler
{
	/// <summary>
	/// A snapshot of a profile taken while the query runs: the result shown so far and the one
	/// that replaces it (null when the snapshot is the first).
	/// </summary>
	public interface ILiveQueryProfilerElement : IQueryProfilerElement
	{
		IQueryProfilerElement LiveElement { get; }

		IQueryProfilerElement NextElement { get; }
	}
}
