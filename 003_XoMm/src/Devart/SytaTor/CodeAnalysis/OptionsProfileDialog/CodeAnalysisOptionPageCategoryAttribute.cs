using System;

namespace Devart.SytaTor.CodeAnalysis.OptionsProfileDialog {
	/// <summary>
	/// Marks an option page of the Code Analysis branch of the Options dialog (Category =
	/// "CodeAnalysis" of its [OptionPage]).
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	internal sealed class CodeAnalysisOptionPageCategoryAttribute : Attribute {
	}
}
