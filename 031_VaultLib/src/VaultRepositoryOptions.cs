/*
 * Per-repository settings such as comment and lock requirements, merge and exclusion lists,
 * keyword expansion entries, bug tracking settings and size limits; the only logic is
 * GetMergeableFileExtensions, which joins the mergeable extensions into one string.
 */
using System;

namespace VaultLib
{
	[Serializable]
	public class VaultRepositoryOptions
	{
		#region protected Members
		protected int _nRepID;
		protected bool _bCmntReq;
		protected bool _bELR;
		protected string[] _collMergeFileExt;
		protected string[] _collFileExclusionList;
		protected string[] _collFolderExclusionList;
		protected int _nEOL;
		protected bool _bEK;
		protected KeywordFile[] _collKeyExt;
		protected string _bugURL;
		protected bool _bReqBugID;
		protected long _maxRequestLengthBytes;
		/// <summary>
		/// 536870912 bytes is 512 × 1024 × 1024, the row limit unless set.
		/// </summary>
		protected long _maxDBRowBytes = 536870912;
		/// <summary>
		/// The file size limit starts at -1 until a caller sets it.
		/// </summary>
		protected long _maxFileSizeBytes = -1;		//Size in Bytes
		protected int _nBugTrackingApp;
		protected string _bugTrackingAppExtraData = string.Empty;
		#endregion
		public VaultRepositoryAccess DefaultAccess = VaultRepositoryAccess.Access;
		public VaultRepositoryOptions()	{}

		#region public Properties

		public bool RequireBugID
		{
			get {return _bReqBugID; }
			set { _bReqBugID = value; }
		}

		public int RepID
		{
			get { return _nRepID; }
			set { _nRepID = value; }
		}

		public bool CheckInCommentReq
		{
			get { return _bCmntReq; }
			set { _bCmntReq = value; }	
		}

		public bool ExclusiveLocksRequired
		{
			get { return _bELR; }
			set { _bELR = value; }
		}

		public string[] MergeableFileExtensions
		{
			get { return _collMergeFileExt; }
			set { _collMergeFileExt = value; }
		}

		public string[] FileExclusionList
		{
			get { return _collFileExclusionList; }
			set { _collFileExclusionList = value; }
		}

		public string[] FolderExclusionList
		{
			get { return _collFolderExclusionList; }
			set { _collFolderExclusionList = value; }
		}

		public int DefaultEOL
		{
			get { return _nEOL; }
			set { _nEOL = value; }
		}

		public bool ExpandKeywords
		{
			get { return _bEK; }
			set { _bEK = value; }
		}

		public KeywordFile[] KeywordExpansionInfo
		{
			get { return _collKeyExt; }
			set { _collKeyExt = value; }
		}

		public string BugURL
		{
			get { return _bugURL; }
			set { _bugURL = value; }
		}

		public string BugTrackingAppExtraData
		{
			get { return _bugTrackingAppExtraData; }
			set { _bugTrackingAppExtraData = value; }
		}

		public int BugTrackingApp
		{
			get { return _nBugTrackingApp; }
			set { _nBugTrackingApp = value; }
		}
		#endregion
		#region public Methods
		/// <summary>
		/// Each extension is appended as prefix, extension, separator and a space, then the last
		/// separator and its space are cut off. With prefix "*.", separator ";" and extensions "cs"
		/// and "txt", the builder holds "*.cs; *.txt; " (13 characters) and 2 are removed, giving
		/// "*.cs; *.txt". A null or empty list gives "".
		/// </summary>
		public string GetMergeableFileExtensions(string strPrefix, string strSplit)
		{
            string strRes = "";
			
			if(_collMergeFileExt != null)
			{
				//StringBuilder for better performance
				System.Text.StringBuilder sb = new System.Text.StringBuilder();

				foreach(string strExt in _collMergeFileExt)
				{
					sb.AppendFormat("{0}{1}{2} ", strPrefix, strExt, strSplit);
				}

				// Guards the trim, since an empty builder has no separator to lose; strSplit must
				// not be null here.
				if(sb.Length > 0)
					strRes = sb.ToString(0, sb.Length - strSplit.Length - 1);
			}

			return strRes;
		}
		#endregion
		#region MaxRequestLength
		public long MaxRequestLengthBytes
		{
			get
			{
				return _maxRequestLengthBytes;
			}
			set
			{
				_maxRequestLengthBytes = value;
			}
		}
		#endregion
		#region MaxFileLength
		public long MaxFileLengthBytes
		{
			get
			{
				return _maxFileSizeBytes;
			}
			set
			{
				_maxFileSizeBytes = value;
			}
		}
		#endregion
		#region MaxDBRowLength
		public long MaxDBRowBytes
		{
			get
			{
				return _maxDBRowBytes;
			}
			set
			{
				_maxDBRowBytes = value;
			}
		}
		#endregion

		#region Integration Connections
		/// <summary>
		/// The field is public as well as behind the property, so both read and write the same
		/// array.
		/// </summary>
		public string[] _collIntegrationConnections;

    	public string[] IntegrationConnections
		{
			get { return _collIntegrationConnections; }
			set { _collIntegrationConnections = value; }
		}
		#endregion
	}
}
