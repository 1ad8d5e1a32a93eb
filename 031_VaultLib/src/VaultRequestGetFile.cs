using System;

namespace VaultLib
{
	/// <summary>
	/// One file of a download request; the server fills Response.
	/// </summary>
	[Serializable]
	public class VaultRequestGetFile
	{
		private string _itemPath = string.Empty;
		private long _id;
		private long _version;
		private long _objVerID;
		private VaultResponseGetFile _response;

		public VaultRequestGetFile()
		{
		}

		public VaultRequestGetFile(string itemPath, long id, long version)
		{
			_itemPath = itemPath;
			_id = id;
			_version = version;
		}

		/// <summary>
		/// Repository path of the file ($/...).
		/// </summary>
		public string ItemPath { get { return _itemPath; } set { _itemPath = value; } }
		public long ID { get { return _id; } set { _id = value; } }
		/// <summary>
		/// The version wanted; 0 for the latest.
		/// </summary>
		public long Version { get { return _version; } set { _version = value; } }
		public long ObjVerID { get { return _objVerID; } set { _objVerID = value; } }
		public VaultResponseGetFile Response { get { return _response; } set { _response = value; } }
	}
}
