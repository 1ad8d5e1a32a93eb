using System;

namespace Devart.SytaTor
{
	/// <summary>
	/// Marks a user-settings provider whose settings belong to the Data Compare category.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class DataComparisonUserSettingsCategoryAttribute : Attribute
	{
	}
}
