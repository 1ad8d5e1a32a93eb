using System;

namespace VaultLib
{
	/// <summary>
	/// A user of the server.
	/// </summary>
	[Serializable]
	public class VaultUser
	{
		private int _userID;
		private string _login = string.Empty;
		private string _name = string.Empty;
		private string _email = string.Empty;
		private string _password = string.Empty;
		private bool _active = true;

		public VaultUser()
		{
		}

		public int UserID { get { return _userID; } set { _userID = value; } }
		public string Login { get { return _login; } set { _login = value; } }
		public string Name { get { return _name; } set { _name = value; } }
		public string Email { get { return _email; } set { _email = value; } }
		/// <summary>
		/// The password to set when the user is added or changed; the server never returns it.
		/// </summary>
		public string Password { get { return _password; } set { _password = value; } }
		public bool Active { get { return _active; } set { _active = value; } }
	}
}
