/*
 * Describes a deleted object and writes or reads it in a versioned binary layout. WriteVersion2
 * and ReadVersion2 must walk the same field order: version, property flags, object and deletion
 * ids, optional name and path, then deletion date ticks, transaction id and transaction start
 * ticks. Deserialize builds an instance and runs ReadVersion2 on it.
 */
using System;
using System.IO;
namespace VaultLib
{
	/// <summary>
	/// Summary description for VaultDeletedObject.
	/// </summary>
	[Serializable]
	public class VaultDeletedObject
	{
		//Property flags
		private int _properties;
		private long _objid;
		private string _name = string.Empty;
		private string _fullPath = string.Empty;
		private VaultDateTime _deletionDate = VaultDate.EmptyDate();
		private long _deletionid;
		private long _txid;
		private VaultDateTime _txbegin = VaultDate.EmptyDate();
		/// <summary>
		/// Default Constructor
		/// </summary>
		public VaultDeletedObject()
		{
		}

		public VaultDeletedObject(int in_properties,long in_objid,string in_name,string in_fullPath,VaultDateTime in_deletionDate, long in_deletionid,long in_txid,VaultDateTime in_txbegin)
		{
			_fullPath = in_fullPath;
			_properties = in_properties;
			_objid = in_objid;
			_deletionid = in_deletionid;
			_name = in_name;
			_deletionDate = in_deletionDate;
			_txid = in_txid;
			_txbegin = in_txbegin;
		}

		public int Properties
		{
			get{return _properties;}	
			set{_properties = value;}
		}

		public long ID
		{
			get{return _objid;}
			set{_objid = value;}
		}

		public string Name
		{
			get{return _name;}	
			set{_name = value;}
		}

        public string FullPath
		{
			get{return _fullPath;}	
			set{_fullPath = value;}
		}

		public VaultDateTime DeletionDate
		{
			get{return _deletionDate;}	
			set{_deletionDate = value;}
		}

		public long DeletionID
		{
			get{return _deletionid;}	
			set{_deletionid = value;}
		}

		public long TxID
		{
			get{return _txid;}	
			set{_txid = value;}
		}

		public VaultDateTime TxBegin
		{
			get{return _txbegin;}	
			set{_txbegin = value;}
		}
		
		public void WriteVersion2(System.IO.BinaryWriter bw)
		{
			//
			// Version of format
			//
			int ver = 2;
			bw.Write(ver);

			bw.Write(_properties);
			bw.Write(_objid);
			bw.Write(_deletionid);

			//
			// Write name string 
			//
			bool isset = (_name != null);
			// A presence flag goes before each string because BinaryWriter.Write(string) does not
			// accept null.
			bw.Write(isset);
			if(isset)
				bw.Write(_name);

			//
			// Write fullpath string 
			//
			isset = (_fullPath != null);
			bw.Write(isset);
			if(isset)
				bw.Write(_fullPath);

			// Dates are stored as UTC ticks and turned back into local time on read.
			bw.Write(_deletionDate.ToUniversalDateTime().Ticks);
			bw.Write(_txid);
			bw.Write(_txbegin.ToUniversalDateTime().Ticks);
		}

		public void ReadVersion2(BinaryReader br)
		{
			// The version number is read only so the following reads line up with the writer; its
			// value is not checked.
			int ver = br.ReadInt32();

			_properties = br.ReadInt32();
			_objid = br.ReadInt64();
			_deletionid = br.ReadInt64();

			// When the flag is false the field keeps its string.Empty initializer, so a null name
			// written out comes back as an empty string.
			if(br.ReadBoolean() == true)
				_name = br.ReadString();

			if(br.ReadBoolean() == true)
				_fullPath = br.ReadString();

			_deletionDate = (new VaultDateTime(br.ReadInt64())).ToLocalTime();
			_txid = br.ReadInt64();
			_txbegin = (new VaultDateTime(br.ReadInt64())).ToLocalTime();
		}

		/// <summary>
		/// The stream must be positioned at the version number written by WriteVersion2.
		/// </summary>
		public static VaultDeletedObject Deserialize(BinaryReader br)
		{
			VaultDeletedObject obj = new VaultDeletedObject();
			obj.ReadVersion2(br);
			return obj;
		}
	}
}
