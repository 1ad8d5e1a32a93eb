using Devart.Shell.Controls;
using Devart.SytaTor.QueryProfiler;

namespace Devart.SytaTor.SqlServer.Profiler
{
	/// <summary>
	/// Base of the views of a profiling result item that draw it themselves (the plan diagram): the
	/// result shown and the header it is shown under.
	/// </summary>
	internal abstract class ProfilerResultBaseControl : ScalableControl
	{
		/// <summary>
		/// The result whose item is shown.
		/// </summary>
		public ProfilerHistoryElement ProfilerResult { get; protected set; }

		/// <summary>
		/// The header the item is shown under.
		/// </summary>
		public string HeaderText { get; protected set; }
	}
}
