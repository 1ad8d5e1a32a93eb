using System;

namespace VaultLib
{
	/// <summary>
	/// A check-out released since the client's last look at the list.
	/// </summary>
	[Serializable]
	public class VaultCheckOutRelease
	{
		private string _itemPath = string.Empty;

		public VaultCheckOutRelease()
		{
		}

		public string ItemPath { get { return _itemPath; } set { _itemPath = value; } }
	}
}
