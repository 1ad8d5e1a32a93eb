// Replaces Wintellect PowerCollections' MultiDictionary (a library that is not served here):
// only the members the project calls.
using System;
using System.Collections.Generic;

namespace Wintellect.PowerCollections
{
	/// <summary>
	/// A dictionary that holds several values under one key. Keys are kept in the order they are
	/// first added; the values of a key in the order they are added.
	/// </summary>
	public class MultiDictionary<TKey, TValue>
	{
		private readonly Dictionary<TKey, List<TValue>> values = new Dictionary<TKey, List<TValue>>();
		private readonly bool allowDuplicateValues;

		/// <param name="allowDuplicateValues">True lets one key hold the same value more than once;
		/// false keeps a value once per key.</param>
		public MultiDictionary(bool allowDuplicateValues)
		{
			this.allowDuplicateValues = allowDuplicateValues;
		}

		/// <summary>
		/// The values of the key; an empty collection when the key holds none.
		/// </summary>
		public ICollection<TValue> this[TKey key]
		{
			get
			{
				List<TValue> list;
				return values.TryGetValue(key, out list) ? list.AsReadOnly() : (ICollection<TValue>)new TValue[0];
			}
		}

		public int Count
		{
			get { return values.Count; }
		}

		public void Add(TKey key, TValue value)
		{
			List<TValue> list;
			if (!values.TryGetValue(key, out list))
			{
				list = new List<TValue>();
				values.Add(key, list);
			}
			if (allowDuplicateValues || !list.Contains(value))
			{
				list.Add(value);
			}
		}

		/// <summary>
		/// True when the key holds at least one value.
		/// </summary>
		public bool ContainsKey(TKey key)
		{
			List<TValue> list;
			return values.TryGetValue(key, out list) && list.Count > 0;
		}
	}
}
