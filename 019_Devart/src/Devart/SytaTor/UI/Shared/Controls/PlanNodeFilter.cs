using Devart.SytaTor.SqlServer.Profiler.Statistics.TreeView.Virtual;

namespace Devart.SytaTor.UI.Shared.Controls
{
	/// <summary>
	/// Decides which nodes the plan tree shows; a node it hides is replaced by its child nodes.
	/// </summary>
	internal static class PlanNodeFilter
	{
		/// <summary>
		/// A node is shown when it has something to show in the statement column.
		/// </summary>
		public static bool IsVisible(AbstractCellTreeListData node)
		{
			return node != null && node.StatementValue != null;
		}
	}
}
