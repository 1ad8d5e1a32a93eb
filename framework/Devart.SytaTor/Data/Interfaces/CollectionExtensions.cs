using System;
using System.Collections.Generic;
using System.Linq;

namespace Devart.SytaTor.Data.Interfaces
{
	public static class CollectionExtensions
	{
		/// <summary>
		/// Removes every item that matches; returns how many were removed.
		/// </summary>
		public static int Remove<T>(this ICollection<T> collection, Func<T, bool> match)
		{
			List<T> removed = collection.Where(match).ToList();
			foreach (T item in removed)
			{
				collection.Remove(item);
			}
			return removed.Count;
		}
	}
}
