using System;

namespace VaultLib
{
	/// <summary>
	/// Properties of a repository file.
	/// </summary>
	[Serializable]
	public class VaultFileProperties : VaultObjectProperties
	{
		public VaultFileProperties()
		{
		}
	}
}
