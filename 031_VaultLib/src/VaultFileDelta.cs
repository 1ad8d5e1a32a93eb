/*
 * A serializable file entry. It adds to VaultFSObjectDelta the file's Mergeable and EOL values,
 * its length and its CRC. All four are plain fields with no checks, starting at zero.
 */
using System;

namespace VaultLib
{
	/// <summary>
	/// A file of a repository tree.
	/// </summary>
	[Serializable]
	public class VaultFileDelta : VaultFSObjectDelta
	{
		private int _mergeable;
		private int _eol;
		private long _fileLength;
		private uint _fileCRC;

		public VaultFileDelta()
		{
		}

		public int Mergeable { get { return _mergeable; } set { _mergeable = value; } }
		public int EOL { get { return _eol; } set { _eol = value; } }
		public long FileLength { get { return _fileLength; } set { _fileLength = value; } }
		public uint FileCRC { get { return _fileCRC; } set { _fileCRC = value; } }
	}
}
