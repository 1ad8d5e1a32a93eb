using System;

namespace VaultLib
{
	/// <summary>
	/// The tree of a repository at a revision, or the changes from a base revision.
	/// </summary>
	[Serializable]
	public class VaultRepositoryDelta
	{
		private long _baseRevision;
		private VaultFolderDelta _root;

		public VaultRepositoryDelta()
		{
		}

		/// <summary>
		/// The revision the delta starts from; 0 for a whole tree.
		/// </summary>
		public long BaseRevision { get { return _baseRevision; } set { _baseRevision = value; } }

		/// <summary>
		/// The root folder ($).
		/// </summary>
		public VaultFolderDelta Root { get { return _root; } set { _root = value; } }
	}
}
