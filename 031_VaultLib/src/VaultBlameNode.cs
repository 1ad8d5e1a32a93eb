/*
 * One serializable line of a blame listing: its number, a version, a user login and its text.
 * Every property is a plain field with no checks, starting at zero or null.
 */
using System;

namespace VaultLib
{
	/// <summary>
	/// Carried between the Vault client and server.
	/// </summary>
	[Serializable]
	public class VaultBlameNode
	{
		private int _lineNumber;
		private long _version;
		private string _userLogin;
		private string _line;

		public VaultBlameNode()
		{
		}

		public int LineNumber { get { return _lineNumber; } set { _lineNumber = value; } }
		public long Version { get { return _version; } set { _version = value; } }
		public string UserLogin { get { return _userLogin; } set { _userLogin = value; } }
		public string Line { get { return _line; } set { _line = value; } }
	}
}
