using System;
using System.Collections.Specialized;

namespace VaultLib
{
	/// <summary>
	/// Name/value pairs as the server sends them: an array of two-string arrays.
	/// </summary>
	[Serializable]
	public class VaultNameValueCollection : NameValueCollection
	{
		public VaultNameValueCollection()
		{
		}

		public VaultNameValueCollection(string[][] pairs)
		{
			SetNameValuesByArray(pairs);
		}

		/// <summary>
		/// Replaces the contents with the given pairs; a null array leaves the collection empty.
		/// </summary>
		public void SetNameValuesByArray(string[][] pairs)
		{
			Clear();
			if (pairs == null)
			{
				return;
			}
			foreach (string[] pair in pairs)
			{
				if (pair == null || pair.Length == 0)
				{
					continue;
				}
				Add(pair[0], (pair.Length > 1) ? pair[1] : null);
			}
		}
	}
}
