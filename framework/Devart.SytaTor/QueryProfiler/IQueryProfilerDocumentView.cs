namespace Devart.SytaTor.QueryProfiler
{
	/// <summary>
	/// A profiler view that shows one item of a result.
	/// </summary>
	public interface IQueryProfilerDocumentView
	{
		void ShowItem(IQueryProfilerElement element, ProfilerElementType elementType);
	}
}
