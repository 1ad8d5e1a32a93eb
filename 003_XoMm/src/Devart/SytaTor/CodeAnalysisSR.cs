/*
 * Holds fixed English captions for the code analysis settings: the profiles page caption and
 * description, the Rule and Description column headers and the names of the rule groups; each
 * getter returns a literal, so every read yields the same text.
 */
namespace Devart.SytaTor {
	/// <summary>
	/// Texts of the code analysis user interface.
	/// </summary>
	internal static class CodeAnalysisSR {

		public static string UserSettings_CodeAnalysisCaption { get { return "Code Analysis Profiles"; } }

		public static string UserSettings_CodeAnalysisProfilesDescription { get { return "The code analysis rules and whether each is on."; } }

		public static string RuleColumn { get { return "Rule"; } }

		public static string DescriptionColumn { get { return "Description"; } }

		public static string Group_Bugs { get { return "Bug/error"; } }

		public static string Group_ProbablyBugs { get { return "Probably a bug"; } }

		public static string Group_Deprecated { get { return "Deprecated"; } }

		public static string Group_NamingConventions { get { return "Naming conventions"; } }

		public static string Group_Performance { get { return "Potential performance issue"; } }
	}
}
