using Devart.Shell;
using Devart.SytaTor.Utils.Profiles;

namespace Devart.SytaTor.CodeAnalysis.SqlServer {
	/// <summary>
	/// The enabled state of each SQL Server code analysis rule: one bool option per rule, named as
	/// the profile stores it, defaulting to the rule's default state.
	/// </summary>
	[OptionGroup(Name = CodeAnalysisProfile.OptionGroupName, Feature = "CodeAnalysis")]
	internal class CodeAnalysisProfileOptionGroup : OptionGroup {

		public CodeAnalysisProfileOptionGroup() {
			foreach (CodeAnalysisRule rule in new SqlServerRulesProfile(ProfileKind.Default).Rules) {
				this.AddOption(rule.Name, rule.EnabledByDefault);
			}
		}
	}
}
