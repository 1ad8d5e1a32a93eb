using System;

namespace VaultLib
{
	/// <summary>
	/// What a label query returns besides the label itself.
	/// </summary>
	[Flags]
	public enum QryFlags : ushort
	{
		QryAndFileItems = 0x0001,
		QryAndFolderItems = 0x0002
	}
}
