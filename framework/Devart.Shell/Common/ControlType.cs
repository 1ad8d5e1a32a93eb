using System;

namespace Devart.Shell.Common
{
	/// <summary>
	/// Which settings of a text element the user may change.
	/// </summary>
	[Flags]
	public enum ControlType
	{
		None = 0,
		ForeColor = 0x1,
		BackgroundColor = 0x2,
		FontStyle = 0x4
	}
}
