namespace Devart.SytaTor.QueryProfiler
{
	/// <summary>
	/// The kind of a profiling result item.
	/// </summary>
	public enum ProfilerElementType
	{
		/// <summary>
		/// An execution plan.
		/// </summary>
		Plan
	}
}
