/*
 * Describes one label request on an item path and the result it produced; the path is also kept in
 * lower case for case-insensitive lookup, and the two SetLabelResult overloads each replace the
 * result with a fresh VaultLabelResult.
 */
using System;

namespace VaultLib
{
	[Serializable]
	public class VaultLabelItem
	{
		#region protected members
		protected string _strItemPath;
		protected string _strSearchItemPath;
		protected string _strImportItemPath;
		protected string _strLabel;
		protected long _nObjVerID;
		protected string _strComment;
		
		protected VaultLabelResult _vlr;
		
		protected bool _bImportLabel;
		#endregion

		#region public properties
		public string ItemPath
		{
			get{ return _strItemPath; }
			set
			{
				_strItemPath = value;
				// Keeps the lower-cased copy in step, so "Src/App.cs" is searched as "src/app.cs";
				// the value must not be null since ToLower is called on it.
				_strSearchItemPath=_strItemPath.ToLower();
			}
		}
		public string ImportItemPath
		{
			get{ return _strImportItemPath; }
			set{_strImportItemPath=value;}
		}

		public bool Recursive
		{
			get{return _recursive;}
			set{_recursive = value;}
		}

		//this is the path to be searched in the directory listing
		[System.Xml.Serialization.XmlIgnore]
		public string SearchItemPath
		{
			get{ return _strSearchItemPath;}
			set{ _strSearchItemPath = value.ToLower(); }
		}
		
		/// <summary>
		/// Labels apply recursively unless this is turned off.
		/// </summary>
		protected bool _recursive = true;
		protected VaultDateTime _dtLabelDate = VaultDate.EmptyDate();

		public string Label
		{
			get{ return _strLabel; }
			set{ _strLabel = value; }
		}

		public long ObjVerID
		{
			get{ return _nObjVerID; }
			set{ _nObjVerID = value; }
		}

		public string Comment
		{
			get{ return _strComment; }
			set{ _strComment = value; }
		}

		public VaultDateTime LabelDate
		{
			get { return _dtLabelDate; }
			set{ _dtLabelDate = value; }
		}

		public VaultLabelResult LabelResult
		{
			get{ return _vlr; }
			set{ _vlr = value; }
		}
		
		public bool IsImportLabel
		{
			get{ return _bImportLabel; }
			set{_bImportLabel = value;}
		}
		#endregion
		#region ctors
		public VaultLabelItem()
		{}

		/// <summary>
		/// Replaces any earlier result with one that carries only the label id.
		/// </summary>
		public void SetLabelResult(long nLabelID)
		{
			_vlr = new VaultLabelResult();
			_vlr.LabelID = nLabelID;
		}

		/// <summary>
		/// The new result carries only the existing root id and path; its LabelID stays 0.
		/// </summary>
		public void SetLabelResult(long nExistingRootObjID, string strExistingRoot)
		{
			_vlr = new VaultLabelResult();
			_vlr.ExistingRootID = nExistingRootObjID;
			_vlr.ExistingRootPath = strExistingRoot;
		}
		#endregion
	}
}
