using System.IO;
using System.Windows.Forms;
using Devart.SytaTor.QueryProfiler;

namespace SytaTor.Tests.Monitor
{
	/// <summary>
	/// Stands in for the query profiler of 019 (issue 12), which is not in the build yet: the
	/// monitor's Top Queries board shows the selected query's plan in the profiler control the SQL
	/// Server container gives (the QueryProfilerModule feature is one of the shell's common
	/// features). It keeps the last plan text it was given.
	/// </summary>
	internal sealed class ProfilerStandIn : IQueryProfiler
	{
		public static string LastPlan;

		public IQueryProfilerElement ReadPlan(TextReader reader)
		{
			LastPlan = reader.ReadToEnd();
			return new Element();
		}

		private sealed class Element : IQueryProfilerElement
		{
			public ProfilerElementType ElementType => ProfilerElementType.Plan;
		}
	}

	/// <summary>
	/// The profiler control of the stand-in: a label naming the item shown.
	/// </summary>
	internal sealed class ProfilerControlStandIn : Label, IQueryProfilerControl, IQueryProfilerDocumentView
	{
		public bool IsBorderVisible { get; set; }

		public bool IsQueryTextVisible { get; set; }

		public int MaxHistoryCapacity { get; set; }

		public bool ReadOnly { get; set; }

		public void ShowItem(IQueryProfilerElement element, ProfilerElementType elementType)
		{
			Text = ProfilerStandIn.LastPlan;
		}
	}
}
