using System;

namespace Devart.Shell
{
	/// <summary>
	/// An asynchronous operation has failed with the exception.
	/// </summary>
	public class AsyncExceptionEventArgs : EventArgs
	{
		public AsyncExceptionEventArgs(Exception exception)
		{
			Exception = exception;
		}

		public Exception Exception { get; private set; }
	}
}
