namespace Devart.SytaTor.LanguageService
{
	/// <summary>
	/// The token types of the T-SQL lexer; they are also the indexes of the lexer styles.
	/// </summary>
	public static class SqlTokenType
	{
		public const int End = -1;
		public const int Identifier = 0;
		public const int Comment = 1;
		public const int Number = 2;
		public const int Variable = 3;
		public const int QuotedIdentifier = 4;
		public const int Whitespace = 13;
		public const int Keyword = 15;
		public const int Operator = 16;
		public const int Function = 50;
		public const int String = 53;
		public const int AggregateFunction = 54;

		/// <summary>
		/// The number of types (and of lexer styles).
		/// </summary>
		public const int Count = 55;
	}
}
