/*
 * Declares the progress callback that tasks report through and the read-only view of the
 * connection settings they run against.
 */
namespace Devart.SytaTor.IndexManager.SqlServer
{
	using Devart.SytaTor;
	using Devart.Shell;

	internal interface ITaskProgressListener
	{
		void OnTaskProgress(TaskProgressInfo progress);
	}

	internal interface IConnectionInfo
	{
		IDataConnectionSupport GetConnection();
		string DatabaseName { get; }
		string GetSchema();
		System.Collections.Generic.IEnumerable<string> GetTables();
	}
}
