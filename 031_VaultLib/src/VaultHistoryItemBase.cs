using System;
using System.Xml.Serialization;

namespace VaultLib
{
	/// <summary>
	/// Base of the rows a history query returns.
	/// </summary>
	[Serializable]
	[XmlInclude(typeof(VaultHistoryItem))]
	public class VaultHistoryItemBase
	{
		public VaultHistoryItemBase()
		{
		}
	}
}
