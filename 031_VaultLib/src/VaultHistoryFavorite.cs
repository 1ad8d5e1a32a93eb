using System;

namespace VaultLib
{
	/// <summary>
	/// A saved history query of a user.
	/// </summary>
	[Serializable]
	public class VaultHistoryFavorite
	{
		private string _name = string.Empty;

		public VaultHistoryFavorite()
		{
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}
	}
}
