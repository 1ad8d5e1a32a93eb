/*
 * A serializable record of an object ID, a path and a VaultWatcherType. Each is a plain property
 * over a field left at its default until set.
 */
using System;

namespace VaultLib
{
	/// <summary>
	/// Carried between the Vault client and server.
	/// </summary>
	[Serializable]
	public class VaultWatcher
	{
		private long _objID;
		private string _path;
		private VaultWatcherType _watcherType;

		public VaultWatcher()
		{
		}

		public long ObjID { get { return _objID; } set { _objID = value; } }
		public string Path { get { return _path; } set { _path = value; } }
		public VaultWatcherType WatcherType { get { return _watcherType; } set { _watcherType = value; } }
	}
}
