using System;

namespace Devart.Shell
{
	/// <summary>
	/// An asynchronous operation has ended.
	/// </summary>
	public class AsyncOperationEventArgs : EventArgs
	{
	}
}
