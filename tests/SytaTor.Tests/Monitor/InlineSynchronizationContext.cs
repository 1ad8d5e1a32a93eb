using System.Threading;

namespace SytaTor.Tests.Monitor
{
	/// <summary>
	/// Stands for the UI thread's context that metric views capture when they are created: what
	/// they post runs at once on the publishing thread.
	/// </summary>
	internal sealed class InlineSynchronizationContext : SynchronizationContext
	{
		private readonly object sync = new object();

		public override void Post(SendOrPostCallback d, object state)
		{
			lock (sync)
			{
				d(state);
			}
		}

		public override void Send(SendOrPostCallback d, object state)
		{
			Post(d, state);
		}
	}
}
