namespace Devart.SytaTor.QueryProfiler
{
	/// <summary>
	/// The control that shows profiling results (resolved from the provider's container).
	/// </summary>
	public interface IQueryProfilerControl
	{
		bool IsBorderVisible { get; set; }

		bool IsQueryTextVisible { get; set; }

		/// <summary>
		/// How many results the control keeps in its history.
		/// </summary>
		int MaxHistoryCapacity { get; set; }

		bool ReadOnly { get; set; }
	}
}
