/*
 * Wraps each Index Manager task that runs on one shared IndexManagerContext in progress reporting.
 * Every public operation builds its task object, passing this service to it, and then hands the
 * task's Run to the private Run helper. Run sends Started, runs the task, and then sends either
 * Completed or Failed with the exception before rethrowing. The SQL Server service container is
 * fetched once, at construction. The error provider and the progress listener stay null until
 * their setters are called, and a null listener means no notifications are sent.
 */
namespace Devart.SytaTor.IndexManager.SqlServer
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Threading;
	using Devart.SytaTor;
	using Devart.Shell;

	/// <summary>
	/// Runs the refresh, update, script and CSV tasks on one IndexManagerContext, reporting
	/// Started, then Completed or Failed, of each stage to the progress handler.
	/// </summary>
	internal class IndexManagerService : IIndexManagerService
	{
		/// <summary>
		/// Fixed at construction, so every task created here works on this same object, and
		/// GetContext and GetTaskContext both return it.
		/// </summary>
		private readonly IndexManagerContext context;
		private readonly IIocContainer serviceContainer;
		/// <summary>
		/// Null until SetErrorProvider is called; this class only stores it for callers of
		/// GetErrorProvider and never reads it itself.
		/// </summary>
		private IErrorProvider errorProvider;
		private ITaskProgressListener progressHandler;

		public IndexManagerService(IndexManagerContext context)
		{
			this.context = context;
			// Resolved once for each service through the SQL provider id, so all tasks of this
			// service share one container.
			this.serviceContainer = ServiceManager.GetContainer(Constants.SqlProviderId);
		}

		public IndexManagerContext GetContext()
		{
			return context;
		}

		/// <summary>
		/// The context the tasks work on.
		/// </summary>
		public IndexManagerContext GetTaskContext()
		{
			return context;
		}

		/// <summary>
		/// The SQL Server provider's container.
		/// </summary>
		public IIocContainer GetServiceContainer()
		{
			return serviceContainer;
		}

		public IErrorProvider GetErrorProvider()
		{
			return errorProvider;
		}

		public void SetErrorProvider(IErrorProvider value)
		{
			errorProvider = value;
		}

		public ITaskProgressListener GetProgressListener()
		{
			return progressHandler;
		}

		/// <summary>
		/// The listener the tasks report to; null when none is set.
		/// </summary>
		public ITaskProgressListener GetProgressHandler()
		{
			return progressHandler;
		}

		public void SetProgressHandler(ITaskProgressListener value)
		{
			progressHandler = value;
		}

		public void Refresh(CancellationToken token)
		{
			RefreshTask task = new RefreshTask(this);
			// The database name is read from the connection info at call time, so a changed
			// connection takes effect on the next Refresh.
			task.DatabaseName = context.GetConnectionInfo().DatabaseName;
			task.SetTableName(context.GetConnectionInfo().GetSchema());
			Run(IndexManagerOperation.Refresh, () => task.Run(token));
		}

		public void UpdateDatabase(IList<IndexInfo> selectedIndexes, CancellationToken token)
		{
			UpdateDatabaseTask task = new UpdateDatabaseTask(this, selectedIndexes);
			Run(IndexManagerOperation.UpdateDatabase, () => task.Run(token));
		}

		public string GenerateScript(IList<IndexInfo> selectedIndexes, CancellationToken token)
		{
			GenerateScriptTask task = new GenerateScriptTask(this, selectedIndexes);
			Run(IndexManagerOperation.GetScript, () => task.Run(token));
			// Reached only when Run returns normally; if the task throws, Run rethrows and no
			// script is returned.
			return task.GetScript();
		}

		public void ExportToCsv(string exportPath, DataTable data, CancellationToken token)
		{
			ExportToCsvTask task = new ExportToCsvTask(this, exportPath, data);
			Run(IndexManagerOperation.ExportToCsv, () => task.Run(token));
		}

		private void Run(IndexManagerOperation operation, Action action)
		{
			// One progress object is reused for every notification of this run, so a listener that
			// keeps the reference sees its state change from Started to Completed or Failed.
			TaskProgressInfo progress = new TaskProgressInfo();
			progress.SetOperation(operation);
			progress.SetState(TaskState.Started);
			Notify(progress);
			try
			{
				action();
			}
			catch (Exception ex)
			{
				// Any exception is reported as Failed with the exception attached, including an
				// OperationCanceledException if a task throws one on cancellation.
				progress.SetState(TaskState.Failed);
				progress.SetException(ex);
				Notify(progress);
				// A bare throw keeps the original stack trace, so callers get the task's own
				// exception after the listener has been told.
				throw;
			}
			// Reached only when the action returned without throwing.
			progress.SetState(TaskState.Completed);
			Notify(progress);
		}

		private void Notify(TaskProgressInfo progress)
		{
			// Without a listener the run proceeds unreported.
			if (progressHandler != null)
			{
				progressHandler.OnTaskProgress(progress);
			}
		}
	}
}
