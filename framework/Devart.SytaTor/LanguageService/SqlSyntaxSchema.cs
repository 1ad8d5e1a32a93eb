using Devart.Shell.LanguageService;

namespace Devart.SytaTor.LanguageService
{
	/// <summary>
	/// The token categories of the T-SQL lexer's types.
	/// </summary>
	public class SqlSyntaxSchema : ISyntaxSchema
	{
		public TokenCategory GetTokenCategories(int tokenType)
		{
			switch (tokenType)
			{
				case SqlTokenType.Operator:
					return TokenCategory.AddSubMulDiv;
				case SqlTokenType.String:
					return TokenCategory.KindOfString;
				case SqlTokenType.Function:
					return TokenCategory.Function;
				case SqlTokenType.AggregateFunction:
					return TokenCategory.Function | TokenCategory.AggregateFunction;
				case SqlTokenType.Comment:
					return TokenCategory.Comment;
				case SqlTokenType.Number:
					return TokenCategory.Number;
				case SqlTokenType.Variable:
					return TokenCategory.Variable;
				default:
					return TokenCategory.Unknown;
			}
		}

		public bool IsKeyword(int tokenType)
		{
			return tokenType == SqlTokenType.Keyword || tokenType == SqlTokenType.Function || tokenType == SqlTokenType.AggregateFunction;
		}

		/// <summary>
		/// Whether the token is a name: a plain identifier, or a quoted one ([name], or "name" that
		/// the lexer reads as a quoted identifier) when quoted names count.
		/// </summary>
		public bool IsIdentifier(int tokenType, bool includeQuoted, bool ansiQuotes)
		{
			return tokenType == SqlTokenType.Identifier || includeQuoted && tokenType == SqlTokenType.QuotedIdentifier;
		}

		public bool IsFunction(int tokenType, bool includeBuiltIn)
		{
			return includeBuiltIn && (tokenType == SqlTokenType.Function || tokenType == SqlTokenType.AggregateFunction);
		}
	}
}
