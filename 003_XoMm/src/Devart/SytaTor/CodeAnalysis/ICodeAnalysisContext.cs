using System;

using Devart.Shell;

namespace Devart.SytaTor.CodeAnalysis {
	/// <summary>
	/// Collects what the analyzers of one analysis report.
	/// </summary>
	public interface ICodeAnalysisContext {
		/// <summary>
		/// A finding of the rule at the span (zero-based lines and columns, the end past the last
		/// character).
		/// </summary>
		void AddAnalysisUnit(CodeAnalysisRule rule, TextSpan span);

		/// <summary>
		/// An exception an analyzer did not handle itself.
		/// </summary>
		void AddException(Exception exception);
	}
}
