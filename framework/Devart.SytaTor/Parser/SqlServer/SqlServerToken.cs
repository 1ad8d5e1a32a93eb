using System.Drawing;
using Antlr4.Runtime;
using Antlr4.Runtime.Sharpen;

namespace Devart.SytaTor.Parser.SqlServer {

	/// <summary>
	/// A token of <see cref="SqlServerLexer"/>: a common token that gives its text position.
	/// </summary>
	public class SqlServerToken : CommonToken, ITextToken {

		/// <summary>
		/// Creates new instance of <see cref="SqlServerToken"/>.
		/// </summary>
		public SqlServerToken(Tuple<ITokenSource, ICharStream> source, int type, int channel, int start, int stop)
			: base(source, type, channel, start, stop) {
		}

		/// <summary>
		/// Creates new instance of <see cref="SqlServerToken"/>.
		/// </summary>
		public SqlServerToken(int type, string text)
			: base(type, text) {
		}

		/// <inheritdoc />
		public Point Start {
			// ANTLR counts lines from one and columns from zero.
			get { return new Point(this.Column, this.Line - 1); }
		}

		/// <inheritdoc />
		public Point End {
			get {
				string text = this.Type == TokenConstants.EOF ? null : this.Text;
				if (string.IsNullOrEmpty(text)) {
					return this.Start;
				}
				// A token may span lines (comments, strings): the end is counted from the last
				// line feed it holds, as the lexer counts lines.
				int lines = 0;
				int lastBreak = -1;
				for (int i = 0; i < text.Length; i++) {
					if (text[i] == '\n') {
						lines++;
						lastBreak = i;
					}
				}
				if (lines == 0) {
					return new Point(this.Column + text.Length, this.Line - 1);
				}
				return new Point(text.Length - lastBreak - 1, this.Line - 1 + lines);
			}
		}
	}
}
