using System.Drawing;

namespace Devart.SytaTor.LanguageService
{
	/// <summary>
	/// The colours of the lexer styles; the implementation is also the list of the styles
	/// (IList&lt;ILexStyle&gt;), indexed by token type.
	/// </summary>
	public interface ISqlLexerStyleColorer
	{
		/// <summary>
		/// The text colour of the style of that index.
		/// </summary>
		Color GetColorByToken(int styleIndex);
	}
}
