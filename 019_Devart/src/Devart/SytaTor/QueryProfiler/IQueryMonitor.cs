using System;
using Devart.Shell;

namespace Devart.SytaTor.QueryProfiler
{
	/// <summary>
	/// A profiler that reports the profile of a running query as it progresses.
	/// </summary>
	public interface IQueryMonitor
	{
		/// <summary>
		/// Gets or sets a value indicating whether the profile is read while the query runs.
		/// </summary>
		bool LiveStatisticsEnabled { get; set; }

		/// <summary>
		/// Raised with the first snapshot of a run.
		/// </summary>
		event EventHandler<EventArgs<ILiveQueryProfilerElement>> MonitorStarted;

		/// <summary>
		/// Raised with the operators' statistics read while the query runs.
		/// </summary>
		event EventHandler<EventArgs<IQueryProfilerElement>> MonitorProgress;

		/// <summary>
		/// Raised with each completed statement's profile.
		/// </summary>
		event EventHandler<EventArgs<ILiveQueryProfilerElement>> MonitorCompleted;

		/// <summary>
		/// Raised with the last snapshot when the run is canceled.
		/// </summary>
		event EventHandler<EventArgs<ILiveQueryProfilerElement>> MonitorCanceled;
	}
}
