namespace Devart.Shell
{
	/// <summary>
	/// Invokes or updates a command for the selected object (instance, may be null).
	/// </summary>
	public delegate void CommandHandler(ICommand command, ref CommandStatus status, object instance);
}
