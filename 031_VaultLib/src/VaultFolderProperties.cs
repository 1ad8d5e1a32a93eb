using System;

namespace VaultLib
{
	/// <summary>
	/// Properties of a repository folder.
	/// </summary>
	[Serializable]
	public class VaultFolderProperties : VaultObjectProperties
	{
		public VaultFolderProperties()
		{
		}
	}
}
