using System.Collections.Generic;

namespace Devart.SytaTor.QueryProfiler
{
	/// <summary>
	/// An item of a profiling result (a plan, a query, statistics) that a profiler view shows.
	/// </summary>
	public interface IQueryProfilerElement
	{
		ProfilerElementType ElementType { get; }

		/// <summary>
		/// The name the item is shown with (a statement's text).
		/// </summary>
		string Name { get; }

		/// <summary>
		/// What the item shows (a plan, a statement's properties, statistics).
		/// </summary>
		object Data { get; }

		/// <summary>
		/// The child items, or null.
		/// </summary>
		IList<IQueryProfilerElement> Elements { get; }

		/// <summary>
		/// The item this one is a child of, or null.
		/// </summary>
		IQueryProfilerElement Parent { get; }

		/// <summary>
		/// The first child item of the type, or null.
		/// </summary>
		IQueryProfilerElement FindElement(ProfilerElementType elementType);
	}
}
