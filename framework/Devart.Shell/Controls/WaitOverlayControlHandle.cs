using System;
using System.Windows.Forms;

namespace Devart.Shell.Controls
{
	/// <summary>
	/// A wait overlay shown over a control (WaitOverlayControl.Show); Dispose takes it away.
	/// </summary>
	public sealed class WaitOverlayControlHandle : IDisposable
	{
		private Control overlay;

		internal WaitOverlayControlHandle(Control overlay)
		{
			this.overlay = overlay;
		}

		public bool IsShown
		{
			get { return overlay != null; }
		}

		public void Dispose()
		{
			if (overlay == null)
			{
				return;
			}
			Control parent = overlay.Parent;
			if (parent != null)
			{
				parent.Controls.Remove(overlay);
			}
			overlay.Dispose();
			overlay = null;
		}
	}
}
