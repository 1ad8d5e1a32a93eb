using System;

namespace VaultLib
{
	/// <summary>
	/// One item of a transaction (check in, add, delete ...); the server fills Response.
	/// </summary>
	[Serializable]
	public class VaultRequestItem
	{
		/// <summary>
		/// Request types.
		/// </summary>
		public const int CheckIn = 1;

		private string _itemPath = string.Empty;
		private int _type = CheckIn;
		private VaultResponseItem _response;

		public VaultRequestItem()
		{
		}

		public VaultRequestItem(string itemPath, int type)
		{
			_itemPath = itemPath;
			_type = type;
		}

		public string ItemPath { get { return _itemPath; } set { _itemPath = value; } }
		public int Type { get { return _type; } set { _type = value; } }
		public VaultResponseItem Response { get { return _response; } set { _response = value; } }
	}
}
