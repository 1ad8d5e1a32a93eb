using System;

namespace Devart.SytaTor
{
	/// <summary>
	/// Marks an option page of the Generate Scripts branch of the Options dialog.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	internal sealed class GenerateScriptOptionPageCategoryAttribute : Attribute
	{
	}
}
