namespace Devart.SytaTor.LanguageService
{
	/// <summary>
	/// Splits a script of the provider's SQL dialect into tokens.
	/// </summary>
	public interface ISqlTokenSourceProvider
	{
		/// <param name="text">The script.</param>
		/// <param name="skipWhitespace">True to leave whitespace tokens out.</param>
		ISqlTokenSource ParseTokens(string text, bool skipWhitespace);
	}
}
