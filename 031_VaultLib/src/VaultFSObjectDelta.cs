using System;
using System.Xml.Serialization;

namespace VaultLib
{
	/// <summary>
	/// One file or folder of a repository tree as the server sends it.
	/// </summary>
	[Serializable]
	[XmlInclude(typeof(VaultFileDelta))]
	[XmlInclude(typeof(VaultFolderDelta))]
	public class VaultFSObjectDelta
	{
		/// <summary>
		/// Orders in which the sub-items of a folder are sorted.
		/// </summary>
		public enum DeltaSortOrder
		{
			CurrentNameLower,
			eSortByFilePath,
			RepositoryPath
		}

		private long _id;
		private long _version;
		private long _objVerID;
		private string _name = string.Empty;
		private string _name2 = string.Empty;
		private int _change;
		private VaultDateTime _modifiedDate = VaultDate.EmptyDate();
		private VaultDateTime _txDate = VaultDate.EmptyDate();
		private int _refCount;
		private long _pinFromObjVerID;
		private bool _snapshot;
		private bool _branched;
		private bool _virtual;

		public VaultFSObjectDelta()
		{
		}

		public long ID { get { return _id; } set { _id = value; } }
		public long Version { get { return _version; } set { _version = value; } }
		public long ObjVerID { get { return _objVerID; } set { _objVerID = value; } }
		public string Name { get { return _name; } set { _name = value; } }
		/// <summary>
		/// The item's other name (the current name where Name is a historical one); empty when
		/// the same.
		/// </summary>
		public string Name2 { get { return _name2; } set { _name2 = value; } }
		public int Change { get { return _change; } set { _change = value; } }
		public VaultDateTime ModifiedDate { get { return _modifiedDate; } set { _modifiedDate = value; } }
		public VaultDateTime TxDate { get { return _txDate; } set { _txDate = value; } }
		public int RefCount { get { return _refCount; } set { _refCount = value; } }
		public long PinFromObjVerID { get { return _pinFromObjVerID; } set { _pinFromObjVerID = value; } }
		public bool Snapshot { get { return _snapshot; } set { _snapshot = value; } }
		public bool Branched { get { return _branched; } set { _branched = value; } }
		public bool Virtual { get { return _virtual; } set { _virtual = value; } }

		/// <summary>
		/// The key this item sorts by in the given order.
		/// </summary>
		internal string SortKey(DeltaSortOrder order)
		{
			if (order == DeltaSortOrder.CurrentNameLower)
			{
				string current = string.IsNullOrEmpty(_name2) ? _name : _name2;
				return (current ?? string.Empty).ToLowerInvariant();
			}
			return _name ?? string.Empty;
		}
	}
}
