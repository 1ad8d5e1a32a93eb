/*
 * Holds a cloaked object's repository, user and object ids, a full path, an object type and a
 * 16-byte cloak hash that is copied in rather than kept by reference.
 */
using System;

namespace VaultLib
{
	/// <summary>
	/// Summary description for VaultCloakedObject.
	/// </summary>
	public class VaultCloakedObject
	{
		#region class members
		protected int _nRepID;
		protected int _nUserID;
		protected long _nObjID;
		protected byte[] _bufCloakHash;
		protected string _strFullPath;
		/// <summary>
		/// The parameterless constructor leaves the type at this default of 1.
		/// </summary>
		protected ushort _objType = 1;
		#endregion

		#region ctors
		public VaultCloakedObject()
		{}

		public VaultCloakedObject(int nRepID, int nUserID, long nObjID, byte[] bufCloakHash, string strFullPath, ushort objType)
		{
			_nRepID = nRepID;
			_nUserID = nUserID;
			_nObjID = nObjID;
			// Only the first 16 bytes of the argument are copied, so a shorter array makes
			// Array.Copy throw.
			if(bufCloakHash!=null)
			{
				if(_bufCloakHash==null) _bufCloakHash  = new byte[16];
				System.Array.Copy(bufCloakHash,_bufCloakHash,16);
			}
			else
				_bufCloakHash = null;

			_objType = objType;
			_strFullPath = strFullPath;
		}
		#endregion
			
		#region public properties
		public int RepID
		{
			get{ return _nRepID; }
			set{ _nRepID = value; }
		}

		public int UserID
		{
			get { return _nUserID; }
			set { _nUserID = value; }
		}

		public long ID
		{
			get{ return _nObjID; }
			set{ _nObjID = value; }
		}

		public byte[] CloakHash
		{
			get{ return _bufCloakHash; }
			set
			{
				if(value!=null)
				{
					// An existing buffer is overwritten in place, so an array returned earlier by
					// the getter sees the new bytes.
					if(_bufCloakHash==null) _bufCloakHash  = new byte[16];
					System.Array.Copy(value,_bufCloakHash,16);
				}
				else
					_bufCloakHash = null;

			}
		}

		public string FullPath
		{
			get{ return _strFullPath; }
			set{ _strFullPath = value; }
		}

		public ushort ObjType
		{
			get { return _objType; }
			set { _objType = value; }
		}
		#endregion
	}
}
