using System;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// How a custom script (before or after the synchronization) is run: whether it runs at all and
	/// whether its text is embedded in the options or read from a file.
	/// </summary>
	[Flags]
	public enum ExecuteCustomScriptType
	{
		None = 0,
		Before = 1,
		UseEmbeddedScript = 2,
		UseExternalScript = 4
	}
}
