using System.Drawing;
using System.Windows.Forms;

namespace Devart.Shell.Controls
{
	/// <summary>
	/// Covers a control with a "Please wait..." panel while work for it runs.
	/// </summary>
	public static class WaitOverlayControl
	{
		/// <param name="delay">Milliseconds before the overlay shows (0: at once); the overlay
		/// shows at once here.</param>
		public static WaitOverlayControlHandle Show(Control control, int delay)
		{
			Label overlay = new Label
			{
				Text = "Please wait...",
				TextAlign = ContentAlignment.MiddleCenter,
				Dock = DockStyle.Fill,
				BackColor = SystemColors.Control,
				Name = "waitOverlay"
			};
			// A tab control takes only pages: the overlay covers its shown page.
			TabControl tabs = control as TabControl;
			Control host = tabs == null ? control : (Control)tabs.SelectedTab ?? tabs.Parent ?? control;
			host.Controls.Add(overlay);
			overlay.BringToFront();
			return new WaitOverlayControlHandle(overlay);
		}

		/// <summary>
		/// Takes the overlay away and clears the handle.
		/// </summary>
		public static void Close(ref WaitOverlayControlHandle handle)
		{
			if (handle != null)
			{
				handle.Dispose();
				handle = null;
			}
		}
	}
}
