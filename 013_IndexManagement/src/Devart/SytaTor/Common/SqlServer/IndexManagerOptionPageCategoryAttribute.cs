using System;

namespace Devart.SytaTor.Common.SqlServer
{
	/// <summary>
	/// Marks an option page of the Index Manager branch of the Options dialog (Category =
	/// "IndexManager" of its [OptionPage]).
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	internal sealed class IndexManagerOptionPageCategoryAttribute : Attribute
	{
	}
}
