using System;
using System.Collections.Generic;

namespace Devart.Shell
{
	public static class CollectionExtensions
	{
		/// <summary>
		/// Appends the items to the list, in order.
		/// </summary>
		public static void AddRange<T>(this IList<T> list, IEnumerable<T> items)
		{
			List<T> concrete = list as List<T>;
			if (concrete != null)
			{
				concrete.AddRange(items);
				return;
			}
			foreach (T item in items)
			{
				list.Add(item);
			}
		}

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
