namespace Devart.SytaTor.LanguageService
{
	/// <summary>
	/// The tokens of a script, read one after the other.
	/// </summary>
	public interface ISqlTokenSource
	{
		/// <summary>
		/// Moves to the next token; false at the end of the text.
		/// </summary>
		bool NextToken();

		/// <summary>
		/// The token NextToken moved to.
		/// </summary>
		SqlToken CurrentToken { get; }

		/// <summary>
		/// The text the tokens come from.
		/// </summary>
		ITextSource TextSource { get; }
	}
}
