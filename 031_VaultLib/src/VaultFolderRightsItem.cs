/*
 * Records a rights value granted on a folder to a user or a group, and sorts such records by user
 * or group name.
 */
using System;

namespace VaultLib
{
	/// <summary>
	/// Summary description for VaultFolderRightsItem.
	/// </summary>
	[Serializable]
	public class VaultFolderRightsItem : IComparable
	{
		#region protected members
		protected long _nFolderID;
		protected int _nRepID;
		protected int _nUserID;
		protected int _nGroupID;
		protected uint _nFolderRights;
		protected string _strUserName = "";
		protected string _strGroupName = "";
		protected string _strPath = "";
		#endregion

		public VaultFolderRightsItem()
		{
		}

		/// <summary>
		/// RepID, UserName and GroupName are not set here, so the names stay empty strings.
		/// </summary>
		public VaultFolderRightsItem(long nFolderID, int nUserID, int nGroupID, uint nFolderRights, string strFolderPath)
		{
			_nFolderID = nFolderID;
			_nUserID = nUserID;
			_nGroupID = nGroupID;
			_strPath = strFolderPath;
			_nFolderRights = nFolderRights;
		}

		#region public properties
		public long FolderID
		{
			get { return _nFolderID; }
			set { _nFolderID = value; }
		}

		public int UserID
		{
			get { return _nUserID; }
			set { _nUserID = value; }
		}

		public int GroupID
		{
			get { return _nGroupID; }
			set { _nGroupID = value; }
		}

		public uint FolderRights
		{
			get { return _nFolderRights; }
			set { _nFolderRights = value; }
		}

		public string UserName
		{
			get { return _strUserName; }
			set { _strUserName = value; }
		}

		public string GroupName
		{
			get { return _strGroupName; }
			set { _strGroupName = value; }
		}

		public string Path
		{
			get { return _strPath; }
			set { _strPath = value; }
		}

		public int RepID
		{
			get { return _nRepID; }
			set { _nRepID = value; }
		}
		#endregion
		#region public methods
		/// <summary>
		/// The branch depends only on this item's ids: a non-zero UserID compares user names,
		/// otherwise a non-zero GroupID compares group names, both ignoring case, so "alice" sorts
		/// before "Bob"; with both ids zero the result is always -1. The argument must be a
		/// VaultFolderRightsItem or the cast throws.
		/// </summary>
		public int CompareTo(object other)
		{
			if(UserID!=0)
				return string.Compare(UserName,((VaultFolderRightsItem)other).UserName,true);
			else if(GroupID!=0)
				return string.Compare(GroupName,((VaultFolderRightsItem)other).GroupName,true);
			else
				return -1;
		}
		#endregion
	}
}
