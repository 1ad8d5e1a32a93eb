namespace Devart.Shell
{
	/// <summary>
	/// The main window is about to close (IShellService.Closing); a handler may set cancel to keep
	/// it open.
	/// </summary>
	public delegate void ShellClosingEventHandler(ref bool cancel);
}
