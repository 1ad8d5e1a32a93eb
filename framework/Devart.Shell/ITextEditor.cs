using System;
using System.Drawing;
using System.Windows.Forms;

namespace Devart.Shell
{
	/// <summary>
	/// A text editor as its host's menus see it: the selection, the caret and the mouse and
	/// key actions in it.
	/// </summary>
	public interface ITextEditor
	{
		string SelectedText { get; }

		bool IsEmpty { get; }

		/// <summary>
		/// The caret as a column (X) and a line (Y), both from 0.
		/// </summary>
		Point CaretPosition { get; }

		/// <summary>
		/// The client point of the column and line given.
		/// </summary>
		Point PosToClient(int x, int y);

		event KeyEventHandler KeyUp;

		event EventHandler<TextMouseEventArgs> MouseAction;
	}
}
