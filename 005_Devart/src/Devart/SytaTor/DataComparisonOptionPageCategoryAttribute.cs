using System;

namespace Devart.SytaTor
{
	/// <summary>
	/// Marks an option page of the Data Compare branch of the Options dialog.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	internal sealed class DataComparisonOptionPageCategoryAttribute : Attribute
	{
	}
}
