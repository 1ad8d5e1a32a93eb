using System;

namespace VaultLib
{
	/// <summary>
	/// Carried between the Vault client and server.
	/// </summary>
	[Serializable]
	public class VaultTxDetailHistoryItem
	{
		public VaultTxDetailHistoryItem()
		{
		}
	}
}
