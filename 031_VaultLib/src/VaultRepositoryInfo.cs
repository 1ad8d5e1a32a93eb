using System;

namespace VaultLib
{
	/// <summary>
	/// A repository as the server lists it.
	/// </summary>
	[Serializable]
	public class VaultRepositoryInfo
	{
		private int _repID;
		private string _repName = string.Empty;
		private long _currentRevision;

		public VaultRepositoryInfo()
		{
		}

		public int RepID { get { return _repID; } set { _repID = value; } }
		public string RepName { get { return _repName; } set { _repName = value; } }
		/// <summary>
		/// The repository's latest revision.
		/// </summary>
		public long CurrentRevision { get { return _currentRevision; } set { _currentRevision = value; } }
	}
}
