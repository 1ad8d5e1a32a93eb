namespace Devart.Shell
{
	/// <summary>
	/// A control or document that handles shell commands: UpdateCommand sets the command's state,
	/// InvokeCommand runs it; NotSupported leaves the command to the next target.
	/// </summary>
	public interface ICommandTarget
	{
		CommandStatus UpdateCommand(ICommand command, object instance);

		CommandStatus InvokeCommand(ICommand command, object instance);
	}
}
