/*
 * Maps each owner kind, a BitSet, to the current owner name. Setting a kind again replaces its
 * name, and an unknown kind reads as null.
 */
using System;
using System.Collections.Generic;
using Devart.Shell.Common;

namespace Devart.SytaTor
{
	/// <summary>
	/// Holds the current owner per owner kind.
	/// </summary>
	public class DefaultNameMap : IDefaultNameMap, ICloneable
	{
		private readonly Dictionary<BitSet, string> owners = new Dictionary<BitSet, string>();

		public void SetCurrentOwner(BitSet ownerType, string name)
		{
			owners[ownerType] = name;
		}

		public string GetCurrentOwner(BitSet ownerType)
		{
			string name;
			return owners.TryGetValue(ownerType, out name) ? name : null;
		}

		public object Clone()
		{
			// The copy gets its own dictionary, so later settings on either map don't reach the
			// other.
			var copy = new DefaultNameMap();
			foreach (KeyValuePair<BitSet, string> owner in owners)
			{
				copy.owners.Add(owner.Key, owner.Value);
			}
			return copy;
		}
	}
}
