/*
 * A serializable request to release one file's check-out. ItemPath defaults to an empty string,
 * and the one-argument constructor stores its argument unchecked, so null replaces it.
 */
using System;

namespace VaultLib
{
	/// <summary>
	/// One check-out to release; the server fills Response.
	/// </summary>
	[Serializable]
	public class VaultRequestUndoCheckOut
	{
		private string _itemPath = string.Empty;
		private VaultResponseItem _response;

		public VaultRequestUndoCheckOut()
		{
		}

		public VaultRequestUndoCheckOut(string itemPath)
		{
			_itemPath = itemPath;
		}

		public string ItemPath { get { return _itemPath; } set { _itemPath = value; } }
		public VaultResponseItem Response { get { return _response; } set { _response = value; } }
	}
}
