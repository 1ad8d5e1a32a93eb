using System;

namespace VaultLib
{
	/// <summary>
	/// Carried between the Vault client and server.
	/// </summary>
	[Serializable]
	[System.Xml.Serialization.XmlInclude(typeof(VaultFileProperties))]
	[System.Xml.Serialization.XmlInclude(typeof(VaultFolderProperties))]
	public class VaultObjectProperties
	{
		public VaultObjectProperties()
		{
		}
	}
}
