namespace Devart.Shell
{
	/// <summary>
	/// A shortcut context of a module: its [ShortcutContext] attribute names the context that
	/// key bindings can be limited to.
	/// </summary>
	public interface IShortcutContextComponent
	{
	}
}
