/*
 * Holds a label, its old label, a user id and login, a modification date and an array of promotion
 * items, and writes or reads them in one binary layout. Write emits a version int, the ids, each
 * string behind a presence flag, the date as UTC ticks and finally the items; Read consumes the
 * same fields in the same order, and Deserialize runs Read on a fresh instance.
 */
using System;
using System.IO;

namespace VaultLib
{
	/// <summary>
	/// Summary description for VaultLabelPromotion.
	/// </summary>
	[Serializable]
	public class VaultLabelPromotion
	{
		#region class members
		protected long _nLabelID;
		protected int _nUserID;
		protected VaultLabelPromotionItem[] _vlpiItems;
		protected string _strUserLogin = string.Empty;
		protected VaultDateTime _dtModDate = VaultDate.EmptyDate();
		protected string _strLabel = string.Empty;
		protected string _strOldLabel = string.Empty;
		#endregion
		#region ctors
		public VaultLabelPromotion()
		{}

		public VaultLabelPromotion(long labelid, int userid, string userlogin, VaultDateTime moddate, string label, string oldlabel)
		{
			_nLabelID = labelid;
			_nUserID = userid;
			_strUserLogin = userlogin;
			_dtModDate = moddate;
			_strLabel = label;
			_strOldLabel = oldlabel;
		}
		#endregion

		#region public properties
		public long LabelID
		{
			get{ return _nLabelID; }
			set{ _nLabelID = value; }
		}

		public int UserID
		{
			get{ return _nUserID; }
			set{ _nUserID = value; }
		}

		public string UserLogin
		{
			get{ return _strUserLogin; }
			set{ _strUserLogin = value; }
		}

		public VaultDateTime ModDate
		{
			get { return  _dtModDate; }
			set { _dtModDate = value; }
		}

		public string Label
		{
			get { return _strLabel; }
			set { _strLabel = value; }
		}

		public string OldLabel
		{
			get{ return _strOldLabel; }
			set{ _strOldLabel = value; }
		}
		
		public VaultLabelPromotionItem[] PromotionItems
		{
			get{ return _vlpiItems; }
			set{ _vlpiItems = value; }
		}
		#endregion
		#region public methods
		public void Write(System.IO.BinaryWriter bw)
		{
			bw.Write(1);	//The next version of this class

			bw.Write(_nLabelID);	
			bw.Write(_nUserID);

			bool isset;
			isset = (_strUserLogin != null);
			bw.Write(isset);
			if(isset)
				bw.Write(_strUserLogin);

			bw.Write(_dtModDate.ToUniversalDateTime().Ticks);

			isset = (_strLabel != null);
			bw.Write(isset);
			if(isset)
				bw.Write(_strLabel);

			isset = (_strOldLabel != null);
			bw.Write(isset);
			if(isset)
				bw.Write(_strOldLabel);

			// The array gets its own flag, then a count, then each item's own record, so a null
			// array and an empty one stay distinct; every element must be non-null.
			isset = (_vlpiItems!=null);
			bw.Write(isset);
			if(isset)
			{
				bw.Write(_vlpiItems.Length);
				foreach(VaultLabelPromotionItem vlpi in _vlpiItems)
					vlpi.Write(bw);
			}
		}
        
		public void Read(System.IO.BinaryReader br)
		{
			//WARNING: note that there is no more properties member
			int version = br.ReadInt32();

			_nLabelID = br.ReadInt64();
			_nUserID = br.ReadInt32();

			// When a flag is false the string keeps its string.Empty initializer rather than
			// becoming null.
			if(br.ReadBoolean()==true)
				_strUserLogin = br.ReadString();

			// Ticks are read as UTC and converted to local time, mirroring Write.
			_dtModDate = (new VaultDateTime(br.ReadInt64())).ToLocalTime();

			if(br.ReadBoolean()==true)
				_strLabel = br.ReadString();

			if(br.ReadBoolean()==true)
				_strOldLabel = br.ReadString();

			if(br.ReadBoolean()==true)
			{
				VaultLabelPromotionItem vlpi = null;
				// The array is sized from the stored count before each element reads its own
				// record, e.g. a count of 3 reads three item records in turn.
				_vlpiItems = new VaultLabelPromotionItem[br.ReadInt32()];
				for(int i=0; i < _vlpiItems.Length; i++) 
				{
					_vlpiItems[i] = vlpi = new VaultLabelPromotionItem();
					vlpi.Read(br);
				}
			}
		}

		public static VaultLabelPromotion Deserialize(BinaryReader br)
		{
			VaultLabelPromotion vlp = new VaultLabelPromotion();
			vlp.Read(br);
			
			return vlp;
		}
		#endregion
	}
}
