using System;
using System.Collections;
using System.Collections.Generic;

namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// The uids of the tree nodes the user checked (true) or unchecked (false).
	/// </summary>
	internal class UidStateCollection : IEnumerable<KeyValuePair<string, bool>>
	{
		private readonly Dictionary<string, bool> states = new Dictionary<string, bool>(StringComparer.Ordinal);

		/// <summary>
		/// Sets the state of the uid.
		/// </summary>
		public void Add(string uid, bool state)
		{
			states[uid] = state;
		}

		public bool Remove(string uid)
		{
			return states.Remove(uid);
		}

		/// <summary>
		/// The state of the uid; null when it has none.
		/// </summary>
		public bool? GetState(string uid)
		{
			bool state;
			return states.TryGetValue(uid, out state) ? state : (bool?)null;
		}

		public int Count
		{
			get { return states.Count; }
		}

		public IEnumerator<KeyValuePair<string, bool>> GetEnumerator()
		{
			return states.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
