/*
 * Declares the index manager service: its shared context, error provider and progress listener. It
 * also has one method per operation (refresh, applying selected indexes, scripting them and
 * exporting a table to CSV), each taking a cancellation token.
 */
namespace Devart.SytaTor.IndexManager.SqlServer
{
	using System.Collections.Generic;
	using System.Data;
	using System.Threading;
	using Devart.SytaTor.IndexManager;
	using Devart.Shell;

	internal interface IIndexManagerService
	{
		IndexManagerContext GetContext();
		IErrorProvider GetErrorProvider();
		ITaskProgressListener GetProgressListener();
		void Refresh(CancellationToken token);
		
		void UpdateDatabase(IList<IndexInfo> selectedIndexes, CancellationToken token);
		string GenerateScript(IList<IndexInfo> selectedIndexes, CancellationToken token);
		void ExportToCsv(string exportPath, DataTable data, CancellationToken token);
	}
}
