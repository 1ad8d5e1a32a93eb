namespace Devart.Shell.Common.AsyncOperation
{
	/// <summary>
	/// A background operation whose state a window shows (StatusText).
	/// </summary>
	public abstract class AsyncUIOperation : Devart.Shell.AsyncOperation, IAsyncOperation
	{
		private volatile string statusText;

		/// <summary>
		/// The text shown for the operation's state.
		/// </summary>
		public string StatusText
		{
			get { return statusText; }
			set { statusText = value; }
		}

		/// <summary>
		/// The operation's work.
		/// </summary>
		protected abstract void DoWork();

		protected sealed override void DoWorkInternal()
		{
			DoWork();
		}
	}
}
