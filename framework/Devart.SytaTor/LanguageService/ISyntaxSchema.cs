using Devart.Shell.LanguageService;

namespace Devart.SytaTor.LanguageService
{
	/// <summary>
	/// What the token types of a dialect are.
	/// </summary>
	public interface ISyntaxSchema
	{
		TokenCategory GetTokenCategories(int tokenType);

		bool IsKeyword(int tokenType);

		/// <param name="tokenType">The token type.</param>
		/// <param name="includeBuiltIn">True to count the built-in functions.</param>
		bool IsFunction(int tokenType, bool includeBuiltIn);
	}
}
