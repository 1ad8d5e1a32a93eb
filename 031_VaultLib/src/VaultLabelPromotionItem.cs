/*
 * Describes one item in a label promotion (path, object id, version, object version id, change
 * type and name) and writes or reads it as a versioned binary record whose field order Write and
 * Read must share.
 */
using System;
using System.IO;

namespace VaultLib
{
	/// <summary>
	/// Summary description for VaultLabelPromotionItem.
	/// </summary>
	[Serializable]
	public class VaultLabelPromotionItem
	{
		#region class members
		protected string _strItemPath;
		protected long _nObjVerID;
		protected long _nObjID;
		protected long _nObjVersion;
		protected int _nChangeType;
		protected string _strItemName;
		#endregion

		#region ctors
		public VaultLabelPromotionItem()
		{}

		/// <summary>
		/// The item name is left null by this overload.
		/// </summary>
		public VaultLabelPromotionItem(string strItemPath, long nID, long nVersion, long nObjVerID, int nChgType)
		{
			_strItemPath = strItemPath; 
			_nObjID = nID;
			_nObjVersion  = nVersion;
			_nObjVerID = nObjVerID;
			_nChangeType = nChgType;
		}

		public VaultLabelPromotionItem(string strItemPath, long nID, long nVersion, long nObjVerID, int nChgType, string strItemName)
		{
			_strItemPath = strItemPath; 
			_nObjID = nID;
			_nObjVersion  = nVersion;
			_nObjVerID = nObjVerID;
			_nChangeType = nChgType;
			_strItemName = strItemName;
		}
		#endregion
		#region public properties
		public string ItemPath
		{
			get{ return _strItemPath; }
			set{ _strItemPath = value; }
		}

		public long ObjVerID
		{
			get{ return _nObjVerID; }
			set{ _nObjVerID = value; }
		}

		public long ID
		{
			get{ return _nObjID;}
			set{ _nObjID = value; }
		}

		public long Version
		{
			get{ return _nObjVersion;}
			set{ _nObjVersion = value; }
		}

		public int ChangeType
		{
			get{ return _nChangeType; }
			set{ _nChangeType = value; }
		}

		public string ItemName
		{
			get{ return _strItemName; }
			set{ _strItemName = value; }
		}
		#endregion
		#region Binary Serialization
		/// <summary>
		/// Layout: version int 1, flagged path, object version id, object id, version, change type,
		/// then flagged name.
		/// </summary>
		public void Write(System.IO.BinaryWriter bw)
		{
			bw.Write(1);	//The next version of this class
			bool isset;

			isset = (_strItemPath != null);
			bw.Write(isset);
			if(isset)
				bw.Write(_strItemPath);

			bw.Write(_nObjVerID);	
			bw.Write(_nObjID);
			bw.Write(_nObjVersion);
			bw.Write(_nChangeType);

			// The name takes a flag of its own because BinaryWriter cannot write a null string.
			isset= (_strItemName != null);
			bw.Write(isset);
			if(isset)
				bw.Write(_strItemName);
		}

		public void Read(System.IO.BinaryReader br)
		{
			//WARNING: note that there is no more properties member
			int version = br.ReadInt32();

			// A false flag leaves the field unchanged, which on a new instance means null, so null
			// strings round-trip as null.
			if(br.ReadBoolean()==true)
				_strItemPath = br.ReadString();

			// The three longs are read in the same order Write put them, object version id first.
			_nObjVerID = br.ReadInt64();
			_nObjID = br.ReadInt64();	
			_nObjVersion = br.ReadInt64();
			_nChangeType = br.ReadInt32();

			if(br.ReadBoolean()==true)
				_strItemName = br.ReadString();
		}
		#endregion
	}
}
