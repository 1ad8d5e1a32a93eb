using System.Collections.Generic;
using Devart.SytaTor.LanguageService;

namespace Devart.SytaTor.SqlComplete.Core
{
	/// <summary>
	/// Reads the names written in a script with the lexer: a name is its parts (identifiers or
	/// quoted identifiers) joined by dots.
	/// </summary>
	internal static class WrittenName
	{
		/// <summary>
		/// The tokens of the text, without whitespace.
		/// </summary>
		public static List<SqlToken> GetTokens(string text)
		{
			var tokens = new List<SqlToken>();
			var lexer = new SqlLexer(text, true);
			while (lexer.NextToken())
			{
				tokens.Add(lexer.CurrentToken);
			}
			return tokens;
		}

		/// <summary>
		/// The name, as written, whose last part is the token at index; index is moved to the token
		/// before the name. Null (index unchanged) when that token is no name.
		/// </summary>
		public static string ReadBackwards(IList<SqlToken> tokens, ref int index)
		{
			if (index < 0 || index >= tokens.Count || !IsName(tokens[index]))
			{
				return null;
			}
			string name = tokens[index].Text;
			index--;
			while (index >= 1 && tokens[index].Text == "." && IsName(tokens[index - 1]))
			{
				name = tokens[index - 1].Text + "." + name;
				index -= 2;
			}
			return name;
		}

		private static bool IsName(SqlToken token)
		{
			return token.Type == SqlTokenType.Identifier || token.Type == SqlTokenType.QuotedIdentifier;
		}
	}
}
