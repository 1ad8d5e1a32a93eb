/*
 * A serializable history entry that extends VaultHistoryItemBase with the item path, version,
 * transaction ID, user login, comment and transaction date. Strings start empty and TxDate starts
 * from VaultDate.EmptyDate(), so a partly filled entry still carries non-null strings. Numbers
 * start at zero, and no setter checks its value.
 */
using System;

namespace VaultLib
{
	/// <summary>
	/// One change of a history query: which item, which version, who, when and why.
	/// </summary>
	[Serializable]
	public class VaultHistoryItem : VaultHistoryItemBase
	{
		private string _itemPath = string.Empty;
		private long _version;
		private long _txID;
		private string _userLogin = string.Empty;
		private string _comment = string.Empty;
		private VaultDateTime _txDate = VaultDate.EmptyDate();

		public VaultHistoryItem()
		{
		}

		public string ItemPath { get { return _itemPath; } set { _itemPath = value; } }
		public long Version { get { return _version; } set { _version = value; } }
		public long TxID { get { return _txID; } set { _txID = value; } }
		public string UserLogin { get { return _userLogin; } set { _userLogin = value; } }
		public string Comment { get { return _comment; } set { _comment = value; } }
		public VaultDateTime TxDate { get { return _txDate; } set { _txDate = value; } }
	}
}
