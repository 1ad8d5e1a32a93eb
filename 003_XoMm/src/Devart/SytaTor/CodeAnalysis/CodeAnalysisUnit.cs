using Devart.Shell;

namespace Devart.SytaTor.CodeAnalysis {
	/// <summary>
	/// One finding of an analysis.
	/// </summary>
	public sealed class CodeAnalysisUnit {

		public CodeAnalysisUnit(CodeAnalysisRule rule, TextSpan span) {
			this.Rule = rule;
			this.Span = span;
		}

		public CodeAnalysisRule Rule { get; private set; }

		public string Code {
			get { return this.Rule.Code; }
		}

		public string Message {
			get { return this.Rule.Text; }
		}

		public ErrorCategory Category {
			get { return this.Rule.Category; }
		}

		/// <summary>
		/// Zero-based: X the column, Y the line; End lies past the last character.
		/// </summary>
		public TextSpan Span { get; private set; }

		public override string ToString() {
			return string.Format("{0} ({1},{2}): {3}", this.Code, this.Span.Start.Y + 1, this.Span.Start.X + 1, this.Message);
		}
	}
}
