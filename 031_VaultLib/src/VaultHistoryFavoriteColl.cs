using System;
using System.Collections.Generic;

namespace VaultLib
{
	/// <summary>
	/// The history favorites of a user, sorted by name.
	/// </summary>
	[Serializable]
	public class VaultHistoryFavoriteColl : List<VaultHistoryFavorite>
	{
		public VaultHistoryFavoriteColl()
		{
		}

		public VaultHistoryFavoriteColl(VaultHistoryFavorite[] favorites)
		{
			if (favorites != null)
			{
				AddRange(favorites);
			}
		}

		/// <summary>
		/// Sorts the favorites by name, ignoring case.
		/// </summary>
		public new void Sort()
		{
			base.Sort((a, b) => string.Compare(a.Name, b.Name, StringComparison.OrdinalIgnoreCase));
		}
	}
}
