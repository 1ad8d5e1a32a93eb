/*
 * One serializable find-in-files match: the item path, the line number and the line's text. Each
 * is a plain property over a field left null or zero until set.
 */
using System;

namespace VaultLib
{
	/// <summary>
	/// Carried between the Vault client and server.
	/// </summary>
	[Serializable]
	public class FindInFilesData
	{
		private string _itemPath;
		private int _lineNumber;
		private string _line;

		public FindInFilesData()
		{
		}

		public string ItemPath { get { return _itemPath; } set { _itemPath = value; } }
		public int LineNumber { get { return _lineNumber; } set { _lineNumber = value; } }
		public string Line { get { return _line; } set { _line = value; } }
	}
}
