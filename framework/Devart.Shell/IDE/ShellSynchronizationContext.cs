using System;
using System.Threading;
using System.Windows.Forms;

namespace Devart.Shell.IDE
{
	/// <summary>
	/// The user interface thread's synchronization context in the GUI host: it posts through a
	/// WindowsFormsSynchronizationContext, and a posted callback that throws (the exception of an
	/// async void handler comes back this way) is reported to the user as a command's error is
	/// (ServiceManager.HandleException); Mono's context alone drops it.
	/// </summary>
	internal sealed class ShellSynchronizationContext : SynchronizationContext
	{
		private readonly SynchronizationContext context = new WindowsFormsSynchronizationContext();

		public override void Post(SendOrPostCallback d, object state)
		{
			context.Post(delegate(object s)
			{
				try
				{
					d(s);
				}
				catch (Exception ex)
				{
					ServiceManager.HandleException(this, ex);
				}
			}, state);
		}

		public override void Send(SendOrPostCallback d, object state)
		{
			context.Send(d, state);
		}

		public override SynchronizationContext CreateCopy()
		{
			return new ShellSynchronizationContext();
		}
	}
}
