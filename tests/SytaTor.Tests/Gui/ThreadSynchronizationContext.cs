using System.Threading;
using System.Windows.Forms;

namespace SytaTor.Tests.Gui
{
	/// <summary>
	/// Runs the continuations of awaits on the thread of this test's GUI host: Mono's
	/// WindowsFormsSynchronizationContext posts to a control of the first thread that made one,
	/// and each test's host runs on a thread of its own.
	/// </summary>
	internal sealed class ThreadSynchronizationContext : SynchronizationContext
	{
		private readonly Control control;

		public ThreadSynchronizationContext(Control control)
		{
			this.control = control;
		}

		public override void Post(SendOrPostCallback d, object state)
		{
			control.BeginInvoke(d, state);
		}

		public override void Send(SendOrPostCallback d, object state)
		{
			control.Invoke(d, state);
		}

		public override SynchronizationContext CreateCopy()
		{
			return new ThreadSynchronizationContext(control);
		}
	}
}
