using System;
using System.Collections.Generic;

namespace XoMm
{
	/// <summary>
	/// Sequence helpers of the analyzers.
	/// </summary>
	internal static class EnumerableExtensions
	{
		/// <summary>
		/// Runs the action for each item, in order.
		/// </summary>
		public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
		{
			foreach (T item in items)
			{
				action(item);
			}
		}
	}
}
