using System;

namespace MantisLib
{
	/// <summary>
	/// Work item data carried by the Dragnet service.
	/// </summary>
	[Serializable]
	public class MantisBatchModifyItemProperties
	{
		private int _itemID;
		private int _statusID;
		private int _result;

		public MantisBatchModifyItemProperties()
		{
		}

		public int ItemID { get { return _itemID; } set { _itemID = value; } }
		public int StatusID { get { return _statusID; } set { _statusID = value; } }
		public int Result { get { return _result; } set { _result = value; } }
	}
}
