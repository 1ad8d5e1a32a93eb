using System;
using System.Collections.Generic;
using System.Linq;
using Devart.SytaTor.UI.Forms;

namespace Devart.Shell.UI.Forms
{
	/// <summary>
	/// The pages of an editor by key, in the order they were added.
	/// </summary>
	public class EditorPageInfoCollection<T> where T : EditorPageInfo
	{
		private readonly List<KeyValuePair<string, T>> items = new List<KeyValuePair<string, T>>();

		/// <summary>
		/// The page of the key, or null.
		/// </summary>
		public T this[string name]
		{
			get { return items.Where(i => string.Equals(i.Key, name, StringComparison.Ordinal)).Select(i => i.Value).FirstOrDefault(); }
		}

		public IEnumerable<string> Keys => items.Select(i => i.Key);

		public IEnumerable<T> PageInfos => items.Select(i => i.Value);

		public int Count => items.Count;

		/// <summary>
		/// Adds the page, or replaces the page of the same key.
		/// </summary>
		public void Add(string name, T item)
		{
			int index = items.FindIndex(i => string.Equals(i.Key, name, StringComparison.Ordinal));
			if (index >= 0)
			{
				items[index] = new KeyValuePair<string, T>(name, item);
			}
			else
			{
				items.Add(new KeyValuePair<string, T>(name, item));
			}
		}

		public bool Contains(string name)
		{
			return this[name] != null;
		}
	}
}
