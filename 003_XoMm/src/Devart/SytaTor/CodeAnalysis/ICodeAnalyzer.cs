namespace Devart.SytaTor.CodeAnalysis {
	/// <summary>
	/// Checks one rule while the parse tree of a script is walked.
	/// </summary>
	public interface ICodeAnalyzer {
		/// <summary>
		/// Called once before the walk: the rule the analyzer reports for and the context it
		/// reports to.
		/// </summary>
		void Initialize(CodeAnalysisRule rule, ICodeAnalysisContext context);

		/// <summary>
		/// True once the analyzer can not go on; the walk leaves it out from then on.
		/// </summary>
		bool Broken { get; }
	}
}
