/*
 * Applies maintenance to the given indexes. It opens the connection, locks it for the context
 * database, and runs one generated alter-index script per index through a single command,
 * reporting progress before and after each. A failure recognized as a message exception is
 * recorded on the report and the loop continues; any other failure is rethrown and stops the
 * remaining indexes.
 */
namespace Devart.SytaTor.IndexManager.SqlServer
{
	using System;
	using System.Collections.Generic;
	using Devart.SytaTor;
	using Devart.SytaTor.IndexManager;
	using Devart.SytaTor.Utils;
	using Devart.Shell;
	using IndexManagement;

	internal class UpdateDatabaseTask : IndexManagerTask
	{
		private IList<IndexInfo> indexes;

		public UpdateDatabaseTask(IndexManagerService service, IList<IndexInfo> indexes) : base(service)
		{
			this.SetIndexes(indexes);
			return;
		}

		private IList<IndexInfo> GetIndexes()
		{
			return this.indexes;
		}

		private void SetIndexes(IList<IndexInfo> value)
		{
			this.indexes = value;
			return;
		}

		protected override void ExecuteCore(System.Threading.CancellationToken token)
		{
			this.GetService().GetTaskContext().GetConnectionInfo().GetConnection().Open();
			token.ThrowIfCancellationRequested();
			var container = ServiceManager.GetContainer(this.GetService().GetTaskContext().GetConnectionInfo().GetConnection().Provider);
			var lockContext = ((IIocContainer)container).Resolve<Devart.SytaTor.LockConnectionContext>(container);
			// The lock is released in the outer finally, after the command's using scope has
			// already disposed the command.
			var lockedConnection = this.GetService().GetTaskContext().GetConnectionInfo().GetConnection().LockConnection(lockContext.SetDatabase(this.GetService().GetTaskContext().GetConnectionInfo().DatabaseName));
			try
			{
				using var command = this.GetService().GetTaskContext().GetConnectionInfo().GetConnection().CreateCommand(string.Empty);
				command.Connection = lockedConnection;
				token.ThrowIfCancellationRequested();
				foreach (var index in GetIndexes())
				{
					token.ThrowIfCancellationRequested();

					TaskProgressInfo e = null;
					e = new TaskProgressInfo();
					e.SetOperation(IndexManagerOperation.UpdateDatabase);
					e.SetIndex(index);
					e.SetState(TaskState.Started);
					ReportProgress(e);
					// The script is built with false as the first flag, where GenerateScriptTask
					// passes true.
					var script = IndexScriptBuilder.BuildAlterIndexScript(index.ToIndexItem(), GetService().GetTaskContext().GetConnectionInfo().GetConnection().ServerInformation, ((IIocContainer)GetService().GetServiceContainer()).Resolve<ISchemaObjectNameConverter>(), GetService().GetTaskContext().GetOptions(), false, true);
					try
					{
						QueryHelper.ExecuteNonQuery(command, script);
						e.SetState(TaskState.Completed);
					}
					catch (Exception ex)
					{
						e.SetState(TaskState.Failed);
						e.SetException(ex);

						// Even when rethrowing, the finally below still sends the report as Failed
						// before the exception leaves.
						if (!ServiceManager.GetService<IErrorReportService>().IsMessageException(this, ex))
							throw;
					}
					finally
					{
						// Runs on success, on a handled failure and on a rethrow alike, so every
						// executed script gets a second report after its Started one.
						ReportProgress(e);
					}

				}
			}
			finally
			{
				this.GetService().GetTaskContext().GetConnectionInfo().GetConnection().UnlockConnection(lockedConnection);
			}
			return;
		}
	}
}
