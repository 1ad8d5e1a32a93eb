namespace Devart.SytaTor.LanguageService
{
	/// <summary>
	/// Questions about token types.
	/// </summary>
	public static class TokenInfo
	{
		/// <summary>
		/// True for string literals.
		/// </summary>
		public static bool IsString(int tokenType)
		{
			return tokenType == SqlTokenType.String;
		}
	}
}
