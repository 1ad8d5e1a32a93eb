using System;

namespace Devart.Shell.IDE
{
	/// <summary>
	/// Finds the commands of the main window's menus by name and group.
	/// </summary>
	internal sealed class CommandsService : ICommandsService
	{
		private readonly Func<CommandRouter> router;

		public CommandsService(Func<CommandRouter> router)
		{
			this.router = router;
		}

		public ICommand FindCommand(string name, string group)
		{
			CommandRouter commands = router();
			return commands != null ? commands.Find(name, group) : null;
		}
	}
}
