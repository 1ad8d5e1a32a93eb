using System;
using System.Drawing;
using System.Windows.Forms;

namespace Devart.SytaTor.SqlComplete.Core.Features.Common
{
	/// <summary>
	/// Shows the assists' controls (the member list, the parameter info, the smart tag) under the
	/// caret of an editor and takes them away.
	/// </summary>
	internal static class CaretPopup
	{
		/// <summary>
		/// Shows the control under the caret, over the editor's other controls.
		/// </summary>
		public static void Show(Control popup, TextBoxBase editor)
		{
			Control host = editor.Parent ?? editor;
			Point caret = editor.GetPositionFromCharIndex(Math.Max(0, Math.Min(editor.SelectionStart, editor.TextLength - 1)));
			Point location = host == editor ? caret : host.PointToClient(editor.PointToScreen(caret));
			popup.Location = new Point(location.X, location.Y + editor.Font.Height + 2);
			host.Controls.Add(popup);
			popup.BringToFront();
		}

		/// <summary>
		/// Takes the control off the editor and disposes it; null is left alone.
		/// </summary>
		public static void Close(Control popup)
		{
			if (popup == null)
			{
				return;
			}
			if (popup.Parent != null)
			{
				popup.Parent.Controls.Remove(popup);
			}
			popup.Dispose();
		}
	}
}
