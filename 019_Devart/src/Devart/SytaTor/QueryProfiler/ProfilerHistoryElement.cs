using System;
using System.Collections.Generic;
using System.Data;

namespace Devart.SytaTor.QueryProfiler
{
	/// <summary>
	/// A profiling result as the history keeps it: the profiled text, when it ran and how long,
	/// the run's properties (Data) and an item per statement.
	/// </summary>
	public class ProfilerHistoryElement : ProfilerElement
	{
		public ProfilerHistoryElement(string sqlText, DateTime date, int duration, DataTable properties, IEnumerable<IQueryProfilerElement> elements)
			: base(ProfilerElementType.Statistics, properties, elements)
		{
			SqlText = sqlText;
			Date = date;
			Duration = duration;
			Name = sqlText;
		}

		/// <summary>
		/// The text that was profiled.
		/// </summary>
		public string SqlText { get; }

		/// <summary>
		/// When the profiling ran.
		/// </summary>
		public DateTime Date { get; }

		/// <summary>
		/// How long the profiling ran, in milliseconds.
		/// </summary>
		public int Duration { get; }
	}
}
