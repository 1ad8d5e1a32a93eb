using System;

namespace Devart.Shell
{
	/// <summary>
	/// A progress report: the percentage done and what was found or done at that point.
	/// </summary>
	public class ProgressEventArgs : EventArgs
	{
		private readonly long progress;
		private readonly object data;

		public ProgressEventArgs(long progress, object data)
		{
			this.progress = progress;
			this.data = data;
		}

		/// <summary>
		/// The percentage done.
		/// </summary>
		public long Progress
		{
			get { return progress; }
		}

		/// <summary>
		/// What the report carries; null when it carries nothing.
		/// </summary>
		public object Data
		{
			get { return data; }
		}
	}
}
