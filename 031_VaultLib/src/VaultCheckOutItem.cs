/*
 * A serializable record of one checked-out file. Unlike the plain types, its strings start empty
 * rather than null, and LockDate starts from VaultDate.EmptyDate(), so unset strings are never
 * null. The setters check nothing and accept null.
 */
using System;

namespace VaultLib
{
	/// <summary>
	/// A file checked out, and by whom.
	/// </summary>
	[Serializable]
	public class VaultCheckOutItem
	{
		private string _itemPath = string.Empty;
		private string _userLogin = string.Empty;
		private string _comment = string.Empty;
		private VaultDateTime _lockDate = VaultDate.EmptyDate();

		public VaultCheckOutItem()
		{
		}

		public string ItemPath { get { return _itemPath; } set { _itemPath = value; } }
		public string UserLogin { get { return _userLogin; } set { _userLogin = value; } }
		public string Comment { get { return _comment; } set { _comment = value; } }
		public VaultDateTime LockDate { get { return _lockDate; } set { _lockDate = value; } }
	}
}
