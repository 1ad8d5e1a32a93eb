using Devart.SytaTor.SqlServer.Profiler.Models;
using Devart.SytaTor.SqlServer.Profiler.Statistics.TreeView.Virtual;

namespace Devart.SytaTor.SqlServer.Profiler
{
	/// <summary>
	/// Tells the operators of a plan tree from its other nodes (statements, branches, functions).
	/// </summary>
	internal static class OperationViewModelHelper
	{
		public static bool IsOperation(AbstractCellTreeListData node)
		{
			return node is RelOperationViewModel;
		}
	}
}
