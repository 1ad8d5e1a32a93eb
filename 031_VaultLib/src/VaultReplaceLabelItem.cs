using System;

namespace VaultLib
{
	/// <summary>
	/// Adds the target label and the new object version to a label item.
	/// </summary>
	[Serializable]
	public class VaultReplaceLabelItem : VaultLabelItem
	{
		/// <summary>
		/// Hides the label id the base class exposes through LabelResult; the two are separate
		/// values.
		/// </summary>
		protected long _nLabelID;	//this item is being inserted into this label
		protected long _nNewObjVerID;	//aka new label value

		public long LabelID
		{
			get{ return _nLabelID; }
			set{ _nLabelID = value; }
		}

		public long NewObjVerID
		{
			get{ return _nNewObjVerID; }
			set{ _nNewObjVerID = value; }
		}
		
	}
}
