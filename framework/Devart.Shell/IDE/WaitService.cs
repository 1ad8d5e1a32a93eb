using System.Windows.Forms;

namespace Devart.Shell.IDE
{
	/// <summary>
	/// The wait cursor of the GUI host; Start and Stop nest.
	/// </summary>
	internal sealed class WaitService : IWaitService
	{
		private int count;

		public void Start()
		{
			if (count++ == 0)
			{
				Cursor.Current = Cursors.WaitCursor;
				Application.UseWaitCursor = true;
			}
		}

		public void Stop()
		{
			if (count == 0)
			{
				return;
			}
			if (--count == 0)
			{
				Application.UseWaitCursor = false;
				Cursor.Current = Cursors.Default;
			}
		}
	}
}
