namespace Devart.SytaTor.CodeAnalysis {
	/// <summary>
	/// The group a code analysis rule is listed in.
	/// </summary>
	public enum CodeAnalysisRuleGroup {
		Bugs,
		ProbablyBugs,
		Deprecated,
		NamingConventions,
		Performance
	}
}
