/*
 * Progress state of one step: started, completed or failed.
 */
namespace Devart.SytaTor.IndexManager.SqlServer
{
	using Devart.Shell;

	internal enum TaskState
	{
		Started,
		Completed,
		Failed
	}
}
