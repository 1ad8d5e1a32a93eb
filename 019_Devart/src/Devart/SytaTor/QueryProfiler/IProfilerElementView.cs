namespace Devart.SytaTor.QueryProfiler
{
	/// <summary>
	/// A view of the results control that shows one item of a profiling result.
	/// </summary>
	public interface IProfilerElementView
	{
		/// <summary>
		/// Shows the item of the result under the header text.
		/// </summary>
		void ShowInfo(ProfilerHistoryElement profilerResult, IQueryProfilerElement element, string headerText);
	}
}
