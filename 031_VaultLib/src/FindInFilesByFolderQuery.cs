/*
 * A serializable query for text in the files under one folder of a repository. RepID, FolderPath,
 * SearchText and MatchCase are plain properties over fields that start at zero, null or false and
 * are never checked.
 */
using System;

namespace VaultLib
{
	/// <summary>
	/// Carried between the Vault client and server.
	/// </summary>
	[Serializable]
	public class FindInFilesByFolderQuery
	{
		private int _repID;
		private string _folderPath;
		private string _searchText;
		private bool _matchCase;

		public FindInFilesByFolderQuery()
		{
		}

		public int RepID { get { return _repID; } set { _repID = value; } }
		public string FolderPath { get { return _folderPath; } set { _folderPath = value; } }
		public string SearchText { get { return _searchText; } set { _searchText = value; } }
		public bool MatchCase { get { return _matchCase; } set { _matchCase = value; } }
	}
}
