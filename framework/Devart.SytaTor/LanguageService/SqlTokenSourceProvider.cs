namespace Devart.SytaTor.LanguageService
{
	/// <summary>
	/// Gives the T-SQL lexer over a script.
	/// </summary>
	public class SqlTokenSourceProvider : ISqlTokenSourceProvider
	{
		public ISqlTokenSource ParseTokens(string text, bool skipWhitespace)
		{
			return new SqlLexer(text, skipWhitespace);
		}
	}
}
