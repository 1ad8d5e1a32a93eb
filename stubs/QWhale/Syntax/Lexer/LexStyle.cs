// Replaces QWhale.Syntax.Lexer.LexStyle of the QWhale syntax-editor library (not available here).
using System.Drawing;

namespace QWhale.Syntax.Lexer
{
	/// <summary>
	/// A plain lexer style: a name and its colours.
	/// </summary>
	public class LexStyle : ILexStyle
	{
		public LexStyle()
		{
		}

		public LexStyle(string name, Color foreColor)
		{
			Name = name;
			ForeColor = foreColor;
		}

		public string Name { get; set; }

		public Color ForeColor { get; set; }

		public Color BackColor { get; set; }

		public FontStyle FontStyle { get; set; }
	}
}
