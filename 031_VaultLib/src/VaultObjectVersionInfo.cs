/*
 * A serializable description of one object version: its version number, transaction ID, user login
 * and comment. Each is a plain property whose field starts at zero or null.
 */
using System;

namespace VaultLib
{
	/// <summary>
	/// Carried between the Vault client and server.
	/// </summary>
	[Serializable]
	public class VaultObjectVersionInfo
	{
		private long _version;
		private long _txID;
		private string _userLogin;
		private string _comment;

		public VaultObjectVersionInfo()
		{
		}

		public long Version { get { return _version; } set { _version = value; } }
		public long TxID { get { return _txID; } set { _txID = value; } }
		public string UserLogin { get { return _userLogin; } set { _userLogin = value; } }
		public string Comment { get { return _comment; } set { _comment = value; } }
	}
}
