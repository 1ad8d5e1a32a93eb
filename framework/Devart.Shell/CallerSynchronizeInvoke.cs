using System;
using System.ComponentModel;
using System.Threading;

namespace Devart.Shell
{
	/// <summary>
	/// Runs what it is given at once on the calling thread: the target of asynchronous
	/// operations in a host without a user interface thread (the command-line host).
	/// </summary>
	public sealed class CallerSynchronizeInvoke : ISynchronizeInvoke
	{
		public bool InvokeRequired
		{
			get { return false; }
		}

		public IAsyncResult BeginInvoke(Delegate method, object[] args)
		{
			return new CompletedResult(method.DynamicInvoke(args));
		}

		public object EndInvoke(IAsyncResult result)
		{
			return ((CompletedResult)result).Result;
		}

		public object Invoke(Delegate method, object[] args)
		{
			return method.DynamicInvoke(args);
		}

		private sealed class CompletedResult : IAsyncResult
		{
			private readonly ManualResetEvent handle = new ManualResetEvent(true);

			public CompletedResult(object result)
			{
				Result = result;
			}

			public object Result { get; private set; }

			public bool IsCompleted
			{
				get { return true; }
			}

			public WaitHandle AsyncWaitHandle
			{
				get { return handle; }
			}

			public object AsyncState
			{
				get { return null; }
			}

			public bool CompletedSynchronously
			{
				get { return true; }
			}
		}
	}
}
