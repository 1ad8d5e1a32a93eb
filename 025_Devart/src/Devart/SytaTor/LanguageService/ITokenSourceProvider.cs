namespace Devart.SytaTor.LanguageService
{
	/// <summary>
	/// Splits a text into the tokens completion reads.
	/// </summary>
	internal interface ITokenSourceProvider
	{
		ISqlTokenSource GetTokens(string text, bool skipWhitespace);
	}
}
