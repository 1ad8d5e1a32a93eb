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
		DynamicImage = 0x0020,
		/// <summary>
		/// The command applies to the focused document or window only.
		/// </summary>
		Contextual = 0x0040,
		Checkable = 0x0080,
		/// <summary>
		/// The command needs a database of the current (or default) connection.
		/// </summary>
		RequiresDatabase = 0x0100,
		/// <summary>
		/// The command needs a selected object to be passed as its instance.
		/// </summary>
		RequiresInstance = 0x0200,
		/// <summary>
		/// Without a current connection the command falls back to the default connection.
		/// </summary>
		UseDefaultConnection = 0x0400
	}

}
