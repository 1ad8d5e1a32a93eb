using System;

using Devart.Shell;

namespace Devart.SytaTor.CodeAnalysis {
	/// <summary>
	/// Describes the rule a profile property holds: its code, group, severity, the analyzer that
	/// checks it and whether it is on by default.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, Inherited = false)]
	public sealed class CodeAnalysisRuleInfoAttribute : Attribute {

		public CodeAnalysisRuleInfoAttribute(string code, CodeAnalysisRuleGroup group, ErrorCategory category, Type analyzerType, bool enabledByDefault) {
			this.Code = code;
			this.Group = group;
			this.Category = category;
			this.AnalyzerType = analyzerType;
			this.EnabledByDefault = enabledByDefault;
		}

		public string Code { get; private set; }

		public CodeAnalysisRuleGroup Group { get; private set; }

		public ErrorCategory Category { get; private set; }

		/// <summary>
		/// An <see cref="ICodeAnalyzer"/> whose constructor takes the IoC container.
		/// </summary>
		public Type AnalyzerType { get; private set; }

		public bool EnabledByDefault { get; private set; }
	}
}
