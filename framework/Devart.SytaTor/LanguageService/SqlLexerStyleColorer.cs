using System.Collections.Generic;
using System.Drawing;
using QWhale.Syntax.Lexer;

namespace Devart.SytaTor.LanguageService
{
	/// <summary>
	/// The T-SQL lexer styles with the editor's default colours; one style per token type.
	/// </summary>
	public class SqlLexerStyleColorer : List<ILexStyle>, ISqlLexerStyleColorer
	{
		public SqlLexerStyleColorer()
		{
			for (int i = 0; i < SqlTokenType.Count; i++)
				Add(new LexStyle(TextOptionGroup.GetStyleName(i), TextOptionGroup.GetDefaultColor(i)));
		}

		public Color GetColorByToken(int styleIndex)
		{
			if (styleIndex < 0 || styleIndex >= Count)
				styleIndex = SqlTokenType.Identifier;
			Color color = this[styleIndex].ForeColor;
			return color.IsEmpty ? Color.Black : color;
		}
	}
}
