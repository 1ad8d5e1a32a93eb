using System;
using System.Windows.Forms;

namespace Devart.Shell.Controls
{
	/// <summary>
	/// A user control that follows the host's visual style: OnVisualStyleChanged runs when the
	/// control loads (when the host has a visual style), before it is first drawn.
	/// </summary>
	public class ScalableControl : UserControl
	{
		private readonly DpiScaling scaleDpi = new DpiScaling();

		/// <summary>
		/// Converts sizes between the screen's DPI and 96 DPI.
		/// </summary>
		public DpiScaling ScaleDPI
		{
			get { return scaleDpi; }
		}

		protected override void OnLoad(EventArgs e)
		{
			IVisualStyleService visualStyle = ServiceManager.VisualStyle;
			if (visualStyle != null)
			{
				OnVisualStyleChanged(visualStyle);
			}
			base.OnLoad(e);
		}

		/// <summary>
		/// Takes the colours of the style.
		/// </summary>
		protected virtual void OnVisualStyleChanged(IVisualStyleService visualStyleService)
		{
		}
	}
}
