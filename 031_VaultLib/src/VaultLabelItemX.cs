/*
 * A serializable pairing of a label, given by its numeric LabelID and its text, with an item path.
 * Each property is a plain field that starts null or zero.
 */
using System;

namespace VaultLib
{
	/// <summary>
	/// Carried between the Vault client and server.
	/// </summary>
	[Serializable]
	public class VaultLabelItemX
	{
		private long _labelID;
		private string _label;
		private string _itemPath;

		public VaultLabelItemX()
		{
		}

		public long LabelID { get { return _labelID; } set { _labelID = value; } }
		public string Label { get { return _label; } set { _label = value; } }
		public string ItemPath { get { return _itemPath; } set { _itemPath = value; } }
	}
}
