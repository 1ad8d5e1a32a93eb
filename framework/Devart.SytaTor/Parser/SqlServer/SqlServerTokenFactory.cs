using Antlr4.Runtime;
using Antlr4.Runtime.Sharpen;

namespace Devart.SytaTor.Parser.SqlServer {

	/// <summary>
	/// Creates the <see cref="SqlServerToken"/> tokens of <see cref="SqlServerLexer"/>.
	/// </summary>
	public class SqlServerTokenFactory : ITokenFactory {

		/// <summary>
		/// The factory the lexer uses.
		/// </summary>
		public static readonly SqlServerTokenFactory Default = new SqlServerTokenFactory();

		/// <inheritdoc />
		public IToken Create(Tuple<ITokenSource, ICharStream> source, int type, string text, int channel, int start, int stop, int line, int charPositionInLine) {
			SqlServerToken token = new SqlServerToken(source, type, channel, start, stop);
			token.Line = line;
			token.Column = charPositionInLine;
			// Text set by a lexer action is kept; otherwise the token reads it from the input.
			if (text != null) {
				token.Text = text;
			}
			return token;
		}

		/// <inheritdoc />
		public IToken Create(int type, string text) {
			return new SqlServerToken(type, text);
		}
	}
}
