using System;

namespace VaultLib
{
	/// <summary>
	/// A shelveset to save: its name, comment and the repository paths of its files. The file of
	/// ItemPaths[i] is uploaded with the file token i.
	/// </summary>
	[Serializable]
	public class ShelvesetDetails
	{
		private string _name = string.Empty;
		private string _comment = string.Empty;
		private string[] _itemPaths = new string[0];

		public ShelvesetDetails()
		{
		}

		public string Name { get { return _name; } set { _name = value; } }
		public string Comment { get { return _comment; } set { _comment = value; } }
		public string[] ItemPaths { get { return _itemPaths; } set { _itemPaths = value; } }
	}
}
