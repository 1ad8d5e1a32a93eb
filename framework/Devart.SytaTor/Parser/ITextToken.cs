using System.Drawing;

namespace Devart.SytaTor.Parser {

	/// <summary>
	/// A token that knows its place in the text.
	/// </summary>
	public interface ITextToken {

		/// <summary>
		/// Gets the position of the first character of the token (X is the zero-based column,
		/// Y the zero-based line).
		/// </summary>
		Point Start { get; }

		/// <summary>
		/// Gets the position just past the last character of the token (X is the zero-based
		/// column, Y the zero-based line).
		/// </summary>
		Point End { get; }
	}
}
