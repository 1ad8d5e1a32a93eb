/*
 * Carries the outcome of a label operation; the two SetLabelResult overloads on VaultLabelItem
 * each fill one part: a label id, or the id and path of an existing root.
 */
using System;

namespace VaultLib
{
	/// <summary>
	/// Summary description for VaultLabelResult.
	/// </summary>
	[Serializable]
	public class VaultLabelResult
	{
		#region protected members
		protected long _nLabelID;
		protected long _nExistingRootObjID;
		protected string _strExistingRootPath;

		#endregion

		#region public properties
		public long LabelID
		{
			get { return _nLabelID; }
			set { _nLabelID = value; }
		}

		public long ExistingRootID
		{
			get{ return _nExistingRootObjID; }
			set{ _nExistingRootObjID = value; }	
		}

		public string ExistingRootPath
		{
			get{ return _strExistingRootPath; }
			set{ _strExistingRootPath = value; }
		}
		#endregion
	}
}
