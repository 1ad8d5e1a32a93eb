// Replaces QWhale.Syntax.Lexer.ILexStyle of the QWhale syntax-editor library (not available here).
using System.Drawing;

namespace QWhale.Syntax.Lexer
{
	/// <summary>
	/// How the editor shows one kind of token.
	/// </summary>
	public interface ILexStyle
	{
		string Name { get; set; }

		Color ForeColor { get; set; }

		Color BackColor { get; set; }

		FontStyle FontStyle { get; set; }
	}
}
