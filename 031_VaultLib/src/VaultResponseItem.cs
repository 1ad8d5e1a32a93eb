using System;

namespace VaultLib
{
	/// <summary>
	/// The server's answer to one item of a request: its status and, for an upload, the token
	/// that names the item's file.
	/// </summary>
	[Serializable]
	public class VaultResponseItem
	{
		private int _status;
		private string _fileToken;

		public VaultResponseItem()
		{
		}

		/// <summary>
		/// 0 for success, otherwise a VaultStatusCode.
		/// </summary>
		public int Status { get { return _status; } set { _status = value; } }
		public string FileToken { get { return _fileToken; } set { _fileToken = value; } }
	}
}
