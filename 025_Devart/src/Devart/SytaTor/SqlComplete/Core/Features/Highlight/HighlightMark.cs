using System.Drawing;
using System.Windows.Forms;

namespace Devart.SytaTor.SqlComplete.Core.Features.Highlight
{
	/// <summary>
	/// A highlighted part of a block: the part's text drawn over it in the editor in the
	/// highlight colours.
	/// </summary>
	internal class HighlightMark : Label
	{
		public HighlightMark(TextBoxBase editor, int offset, string text)
		{
			Text = text;
			Font = editor.Font;
			AutoSize = true;
			Margin = Padding.Empty;
			Padding = Padding.Empty;
			BackColor = SystemColors.Highlight;
			ForeColor = SystemColors.HighlightText;
			Location = editor.GetPositionFromCharIndex(offset);
			editor.Controls.Add(this);
		}
	}
}
