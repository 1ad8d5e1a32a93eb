/*
 * Names the operation that a TaskProgressInfo report belongs to.
 */
namespace Devart.SytaTor.IndexManager.SqlServer
{
	using Devart.Shell;

	internal enum IndexManagerOperation
	{
		Refresh,
		UpdateDatabase,
		GetScript,
		ExportToCsv,
	}
}
