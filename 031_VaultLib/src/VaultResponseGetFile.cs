using System;

namespace VaultLib
{
	/// <summary>
	/// The server's answer to one file of a download request: the token that names the file in
	/// the download stream.
	/// </summary>
	[Serializable]
	public class VaultResponseGetFile
	{
		private int _status;
		private string _fileToken;
		private long _fileLength;

		public VaultResponseGetFile()
		{
		}

		public int Status { get { return _status; } set { _status = value; } }
		public string FileToken { get { return _fileToken; } set { _fileToken = value; } }
		public long FileLength { get { return _fileLength; } set { _fileLength = value; } }
	}
}
