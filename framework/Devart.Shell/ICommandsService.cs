namespace Devart.Shell
{
	/// <summary>
	/// The commands the modules registered (ServiceManager.Commands).
	/// </summary>
	public interface ICommandsService
	{
		/// <summary>
		/// The command of the name and group; null when no module registered it.
		/// </summary>
		ICommand FindCommand(string name, string group);
	}
}
