// Replaces DevExpress.Utils.ToolTipController (DevExpress, which cannot be had here): a WinForms tool
// tip that asks GetActiveObjectInfo, as the mouse moves over a control, what to show there.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
	public class ToolTipController : Component
	{
		private readonly ToolTip toolTip = new ToolTip();

		public ToolTipController()
		{
		}

		public ToolTipController(IContainer container)
		{
			if (container != null)
				container.Add(this);
		}

		public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

		/// <summary>
		/// True hides the tool tip when the control is clicked.
		/// </summary>
		public DefaultBoolean CloseOnClick { get; set; } = DefaultBoolean.Default;

		public int AutoPopDelay
		{
			get { return toolTip.AutoPopDelay; }
			set { toolTip.AutoPopDelay = value; }
		}

		/// <summary>
		/// Shows over the control the text GetActiveObjectInfo gives for the point; none hides it.
		/// </summary>
		public void ProcessMouseMove(Control control, Point point)
		{
			ToolTipControllerGetActiveObjectInfoEventArgs e = new ToolTipControllerGetActiveObjectInfoEventArgs(control, point);
			ToolTipControllerGetActiveObjectInfoEventHandler handler = GetActiveObjectInfo;
			if (handler != null)
				handler(this, e);
			string text = e.Info != null ? e.Info.Text : null;
			if (e.Info != null && !string.IsNullOrEmpty(e.Info.Title))
				text = string.IsNullOrEmpty(text) ? e.Info.Title : e.Info.Title + "\r\n" + text;
			if (toolTip.GetToolTip(control) != (text ?? string.Empty))
				toolTip.SetToolTip(control, text);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				toolTip.Dispose();
			base.Dispose(disposing);
		}
	}
}
