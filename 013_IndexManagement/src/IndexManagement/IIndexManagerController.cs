/*
 * Declares what an index manager controller provides: server information, error and progress
 * hooks, and cancellable long-running work on lists of IndexItem objects and on a DataTable
 * exported to a file.
 */
using System.Collections.Generic;
using System.Data;
using System.Threading;
using Devart.Shell;

namespace IndexManagement
{
	/// <summary>
	/// Performs the operations of the index manager.
	/// </summary>
	internal interface IIndexManagerController
	{
		IndexManagerModel GetServerInfo();

		IErrorProvider GetErrorProvider();

		ITaskProgressListener GetProgressListener();

		void Refresh(CancellationToken token);

		void UpdateDatabases(IList<IndexItem> indexes, CancellationToken cancellationToken);

		string GenerateScript(IList<IndexItem> indexes, CancellationToken cancellationToken);

		void ExportTable(string fileName, DataTable table, CancellationToken cancellationToken);
	}
}
