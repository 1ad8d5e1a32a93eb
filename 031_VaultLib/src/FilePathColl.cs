using System.Collections;

namespace VaultLib
{
	/// <summary>
	/// A utility collection that can be used for lists of disk paths 
	/// that ignores case.
	/// </summary>
	public class FilePathColl : System.Collections.IEnumerable
	{
		private ArrayList _filePaths;

		public FilePathColl()
		{
			_filePaths = new ArrayList();
		}

		/// <summary>
		/// Returns false when a path equal ignoring case is already present.
		/// </summary>
		public bool AddWithoutDuplicating(string diskFilePath)
		{
			if (Contains(diskFilePath))
			{
				return false;
			}
			Add(diskFilePath);
			return true;
		}

		public void Add(string diskFilePath)
		{
			// Stored without one trailing separator but with original casing; Contains compares
			// the raw argument, so "c:\\a\\" is not found after adding "c:\\a".
			_filePaths.Add(FilePathUtil.NormalizeFolderLeaveCase(diskFilePath));
		}

		public bool Contains(string diskFilePath)
		{
			foreach (string s in _filePaths)
			{
				if (FilePathUtil.AreEqual(s, diskFilePath))
				{
					return true;
				}
			}
			return false;
		}

		public IEnumerator GetEnumerator()
		{
			return _filePaths.GetEnumerator();
		}
	}
}
