using System;

namespace Devart.Shell
{
	/// <summary>
	/// An asynchronous operation that tells how far it has got, in percent.
	/// </summary>
	public abstract class ProgressAsyncOperation : AsyncOperation
	{
		public event Action<int> ProgressChanged;

		protected void OnProgressChanged(int value)
		{
			ProgressChanged?.Invoke(value);
		}
	}
}
