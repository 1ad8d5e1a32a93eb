namespace Devart.Shell
{
	/// <summary>
	/// A window part whose key bindings belong to a shortcut context.
	/// </summary>
	public interface IShortcutContextProvider
	{
		/// <summary>
		/// The id of the shortcut context ([ShortcutContext(Id = ...)]).
		/// </summary>
		string ShortcutContext { get; }
	}
}
