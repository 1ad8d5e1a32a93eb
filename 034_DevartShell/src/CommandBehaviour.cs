namespace Devart.Shell
{
	using System;

	/// <summary>
	/// Flags: values combine bitwise, so each member needs its own bit.
	/// </summary>
	[Flags]
	public enum CommandBehaviour
	{
		None = 0,
		DefaultDisabled = 0x0001,
		DefaultInvisible = 0x0002,
		DefaultChecked = 0x0004,
		DynamicText = 0x0008,
		List = 0x0010,
		DynamicImage = 0x0020
	}

}
