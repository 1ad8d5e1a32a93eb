using System;
using System.Collections.Generic;

namespace Devart.Shell
{
	/// <summary>
	/// Sequence helpers.
	/// </summary>
	public static class LinqExtensions
	{
		/// <summary>
		/// Runs the action for every item, in order (a plain static method: the extension form is
		/// CollectionExtensions.ForEach).
		/// </summary>
		public static void ForEach<T>(IEnumerable<T> items, Action<T> action)
		{
			CollectionExtensions.ForEach(items, action);
		}
	}
}
