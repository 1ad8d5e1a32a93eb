using System.Linq;
using System.Windows.Forms;
using Devart.SytaTor.QueryProfiler;

namespace SytaTor.Tests.Monitor
{
	/// <summary>
	/// Stands in for the profiler's results control of 019 (issue 12, job 5), which is not in the
	/// build yet: the monitor's Top Queries board shows the selected query's plan, read by 019's
	/// real profiler, in the profiler control the SQL Server container gives. This one is a label
	/// naming the statements of the item shown.
	/// </summary>
	internal sealed class ProfilerControlStandIn : Label, IQueryProfilerControl, IQueryProfilerDocumentView
	{
		public static string LastShown;

		public bool IsBorderVisible { get; set; }

		public bool IsQueryTextVisible { get; set; }

		public int MaxHistoryCapacity { get; set; }

		public bool ReadOnly { get; set; }

		public void ShowItem(IQueryProfilerElement element, ProfilerElementType elementType)
		{
			Text = string.Join("\n", element.Elements.Select(statement => statement.Name));
			LastShown = Text;
		}
	}
}
