using System;
using System.ComponentModel;
using System.Threading.Tasks;

namespace Devart.Shell
{
	/// <summary>
	/// A piece of work (DoWorkInternal) that raises StartOperation (which may cancel it), then
	/// Failed when it throws, and Done when it ends either way. Start(true) runs it on the
	/// caller's thread, Start(false) on a worker thread.
	/// </summary>
	public abstract class AsyncOperation
	{
		public event CancelEventHandler StartOperation;

		public event EventHandler<AsyncOperationEventArgs> Done;

		public event EventHandler<AsyncExceptionEventArgs> Failed;

		/// <summary>
		/// Where handlers that must not run on a worker thread are raised (FireAsync).
		/// </summary>
		protected ISynchronizeInvoke Target
		{
			get
			{
				IAsyncOperationsService service = ServiceManager.AsyncOperations;
				return service != null && service.Target != null ? service.Target : new CallerSynchronizeInvoke();
			}
		}

		private volatile bool cancelRequested;

		/// <summary>
		/// True once Cancel was called; the work checks it and stops.
		/// </summary>
		public bool CancelRequested
		{
			get { return cancelRequested; }
		}

		/// <summary>
		/// Asks the work to stop.
		/// </summary>
		public void Cancel()
		{
			cancelRequested = true;
		}

		protected abstract void DoWorkInternal();

		/// <summary>
		/// An exception of the work with no Failed handler is thrown on to the caller (of a
		/// synchronous start).
		/// </summary>
		public void Start(bool synchronous)
		{
			if (synchronous)
			{
				Run();
			}
			else
			{
				Task.Run(() => Run());
			}
		}

		private void Run()
		{
			CancelEventArgs start = new CancelEventArgs();
			StartOperation?.Invoke(this, start);
			if (start.Cancel)
			{
				return;
			}
			try
			{
				DoWorkInternal();
			}
			catch (Exception ex)
			{
				EventHandler<AsyncExceptionEventArgs> failed = Failed;
				if (failed == null)
				{
					throw;
				}
				failed(this, new AsyncExceptionEventArgs(ex));
			}
			finally
			{
				Done?.Invoke(this, new AsyncOperationEventArgs());
			}
		}

		/// <summary>
		/// Raises the handler on the Target without waiting for it.
		/// </summary>
		protected void FireAsync(Delegate handler, object[] args)
		{
			Target.BeginInvoke(handler, args);
		}
	}
}
