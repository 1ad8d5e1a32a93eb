// Replaces DevExpress.Utils.ToolTipController (DevExpress, which cannot be had here): a WinForms tool
// tip that asks GetActiveObjectInfo, as the mouse moves over a control, what to show there.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
	public class ToolTipController : Component
	{
		private readonly System.Windows.Forms.ToolTip toolTip = new System.Windows.Forms.ToolTip();
		private Control superTipControl;
		private SuperToolTip defaultSuperTip;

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

		/// <summary>
		/// The object whose hint is shown (ShowHint), or null.
		/// </summary>
		public object ActiveObject { get; private set; }

		/// <summary>
		/// The super tool tip shown, or null.
		/// </summary>
		public SuperToolTip CurrentSuperTip { get; private set; }

		/// <summary>
		/// Gives the control a super tool tip: ShowHint shows over that control.
		/// </summary>
		public void SetSuperTip(Control control, SuperToolTip superTip)
		{
			superTipControl = control;
			defaultSuperTip = superTip;
		}

		/// <summary>
		/// Shows the info's super tool tip (or text) beside the cursor; an empty info hides the hint
		/// and forgets the active object.
		/// </summary>
		public void ShowHint(ToolTipControlInfo info)
		{
			HideHint();
			ActiveObject = info == null ? null : info.Object;
			if (info == null || info.Object == null)
				return;
			CurrentSuperTip = info.SuperTip ?? defaultSuperTip;
			string text = info.ToolTipType == ToolTipType.SuperTip && CurrentSuperTip != null ? CurrentSuperTip.ToString() : info.Text;
			if (string.IsNullOrEmpty(text) || superTipControl == null || superTipControl.IsDisposed)
				return;
			ToolTip.ViewInfo.ToolTipViewInfoBase viewInfo = CreateViewInfo();
			Size size = TextRenderer.MeasureText(text, SystemFonts.DefaultFont);
			if (CurrentSuperTip != null && info.ToolTipType == ToolTipType.SuperTip)
			{
				CurrentSuperTip.Calculate(Size.Empty);
				size = CurrentSuperTip.Bounds.Size;
			}
			viewInfo.Calculate(size, Cursor.Position, Screen.FromControl(superTipControl).Bounds);
			Point location = superTipControl.PointToClient(viewInfo.Bounds.Location);
			toolTip.Show(text, superTipControl, location, AutoPopDelay);
		}

		/// <summary>
		/// Hides the hint shown.
		/// </summary>
		public void HideHint()
		{
			if (superTipControl != null && !superTipControl.IsDisposed)
				toolTip.Hide(superTipControl);
			CurrentSuperTip = null;
		}

		/// <summary>
		/// Places the hint window.
		/// </summary>
		protected virtual ToolTip.ViewInfo.ToolTipViewInfoBase CreateViewInfo()
		{
			return new ToolTip.ViewInfo.ToolTipViewInfoBase();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				toolTip.Dispose();
			base.Dispose(disposing);
		}
	}
}
