namespace Devart.Shell
{
	/// <summary>
	/// What a command handler reports to the host.
	/// </summary>
	public enum CommandStatus
	{
		/// <summary>
		/// The handler did not handle the command; the host goes on to the next handler.
		/// </summary>
		NotHandled,
		/// <summary>
		/// The same as NotHandled.
		/// </summary>
		Unhandled = NotHandled,
		Success,
		Failed,
		/// <summary>
		/// The target does not handle the command; the next target is asked.
		/// </summary>
		NotSupported,
		/// <summary>
		/// The handler handled the command (a status handler: it set the command's state).
		/// </summary>
		Handled
	}
}
