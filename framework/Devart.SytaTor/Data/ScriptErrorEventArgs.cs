using System;

namespace Devart.SytaTor.Data
{
	/// <summary>
	/// A batch of a script that failed: its text, where it starts and the error.
	/// </summary>
	public class ScriptErrorEventArgs : EventArgs
	{
		public ScriptErrorEventArgs(Exception exception, string batch, long offset)
		{
			Exception = exception;
			Batch = batch;
			Offset = offset;
		}

		public Exception Exception { get; private set; }

		public string Batch { get; private set; }

		public long Offset { get; private set; }
	}
}
