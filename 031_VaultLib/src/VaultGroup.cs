using System;

namespace VaultLib
{
	/// <summary>
	/// A group of users.
	/// </summary>
	[Serializable]
	public class VaultGroup
	{
		private int _groupID;
		private string _name = string.Empty;
		private string[] _members = new string[0];

		public VaultGroup()
		{
		}

		public int GroupID { get { return _groupID; } set { _groupID = value; } }
		public string Name { get { return _name; } set { _name = value; } }
		/// <summary>
		/// Logins of the group's users.
		/// </summary>
		public string[] Members { get { return _members; } set { _members = value; } }
	}
}
