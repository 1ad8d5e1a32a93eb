using System;

namespace VaultLib
{
	/// <summary>
	/// What a history query selects: the changes of a repository item and what is below it.
	/// </summary>
	[Serializable]
	public class VaultHistoryQueryRequest
	{
		private int _repID;
		private string _topName = "$";

		public VaultHistoryQueryRequest()
		{
		}

		public int RepID { get { return _repID; } set { _repID = value; } }
		/// <summary>
		/// Repository path of the item whose history is asked for ($ for all).
		/// </summary>
		public string TopName { get { return _topName; } set { _topName = value; } }
	}
}
