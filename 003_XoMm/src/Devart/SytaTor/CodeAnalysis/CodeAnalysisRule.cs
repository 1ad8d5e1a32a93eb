using System;

using Devart.Shell;

namespace Devart.SytaTor.CodeAnalysis {
	/// <summary>
	/// A code analysis rule of a profile: what its attribute says, the text of its resource and
	/// whether it is on.
	/// </summary>
	public sealed class CodeAnalysisRule {

		public CodeAnalysisRule(string name, string code, CodeAnalysisRuleGroup group, ErrorCategory category, Type analyzerType, bool enabledByDefault, string text) {
			this.Name = name;
			this.Code = code;
			this.Group = group;
			this.Category = category;
			this.AnalyzerType = analyzerType;
			this.EnabledByDefault = enabledByDefault;
			this.Enabled = enabledByDefault;
			this.Text = text;
		}

		/// <summary>
		/// The name the rule's state is stored under in the options.
		/// </summary>
		public string Name { get; private set; }

		public string Code { get; private set; }

		public CodeAnalysisRuleGroup Group { get; private set; }

		public ErrorCategory Category { get; private set; }

		public Type AnalyzerType { get; private set; }

		public bool EnabledByDefault { get; private set; }

		/// <summary>
		/// Whether an analysis checks the rule.
		/// </summary>
		public bool Enabled { get; set; }

		/// <summary>
		/// The rule's message; the code when the resources have none.
		/// </summary>
		public string Text { get; private set; }

		public override string ToString() {
			return this.Code + ": " + this.Text;
		}
	}
}
