/*
 * A serializable check-out request for one file. Path and comment default to empty strings. The
 * two-argument constructor stores its arguments unchecked, so null replaces those defaults, and
 * Response stays null until set.
 */
using System;

namespace VaultLib
{
	/// <summary>
	/// One file to check out; the server fills Response.
	/// </summary>
	[Serializable]
	public class VaultRequestCheckOut
	{
		private string _itemPath = string.Empty;
		private string _comment = string.Empty;
		private VaultResponseItem _response;

		public VaultRequestCheckOut()
		{
		}

		public VaultRequestCheckOut(string itemPath, string comment)
		{
			_itemPath = itemPath;
			_comment = comment;
		}

		public string ItemPath { get { return _itemPath; } set { _itemPath = value; } }
		public string Comment { get { return _comment; } set { _comment = value; } }
		public VaultResponseItem Response { get { return _response; } set { _response = value; } }
	}
}
