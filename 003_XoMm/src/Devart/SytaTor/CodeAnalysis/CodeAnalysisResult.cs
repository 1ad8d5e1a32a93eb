using System;
using System.Collections.Generic;
using System.Linq;

using Devart.Shell;

namespace Devart.SytaTor.CodeAnalysis {
	/// <summary>
	/// What an analysis found: the findings in text order and the exceptions of the parse and of
	/// the analyzers.
	/// </summary>
	public sealed class CodeAnalysisResult : ICodeAnalysisContext {

		private readonly List<CodeAnalysisUnit> units = new List<CodeAnalysisUnit>();

		private readonly List<Exception> exceptions = new List<Exception>();

		/// <summary>
		/// The findings ordered by their start, then by code.
		/// </summary>
		public IList<CodeAnalysisUnit> Units {
			get {
				return this.units
					.OrderBy(u => u.Span.Start.Y)
					.ThenBy(u => u.Span.Start.X)
					.ThenBy(u => u.Code, StringComparer.Ordinal)
					.ToList();
			}
		}

		public IList<Exception> Exceptions {
			get { return this.exceptions; }
		}

		public void AddAnalysisUnit(CodeAnalysisRule rule, TextSpan span) {
			this.units.Add(new CodeAnalysisUnit(rule, span));
		}

		public void AddException(Exception exception) {
			this.exceptions.Add(exception);
		}
	}
}
