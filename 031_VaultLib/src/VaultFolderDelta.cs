using System;

namespace VaultLib
{
	/// <summary>
	/// A folder of a repository tree with its files and sub-folders.
	/// </summary>
	[Serializable]
	public class VaultFolderDelta : VaultFSObjectDelta
	{
		private VaultFileDelta[] _files;
		private VaultFolderDelta[] _folders;

		public VaultFolderDelta()
		{
		}

		public VaultFileDelta[] Files { get { return _files; } set { _files = value; } }
		public VaultFolderDelta[] Folders { get { return _folders; } set { _folders = value; } }

		/// <summary>
		/// Sorts the files and sub-folders of this folder and of every folder below it.
		/// </summary>
		public void SortAllDeltaSubItems(DeltaSortOrder order)
		{
			StringComparison cmp = (order == DeltaSortOrder.CurrentNameLower) ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
			if (_files != null)
			{
				Array.Sort(_files, (a, b) => string.Compare(a.SortKey(order), b.SortKey(order), cmp));
			}
			if (_folders != null)
			{
				Array.Sort(_folders, (a, b) => string.Compare(a.SortKey(order), b.SortKey(order), cmp));
				foreach (VaultFolderDelta sub in _folders)
				{
					sub.SortAllDeltaSubItems(order);
				}
			}
		}
	}
}
