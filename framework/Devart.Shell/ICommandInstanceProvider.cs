namespace Devart.Shell
{
	/// <summary>
	/// The object the main window's menu and tool-bar commands work on (the selection of an
	/// explorer window, e.g. the Database Explorer's); the GUI host asks the registered one
	/// (ServiceManager.GetService&lt;ICommandInstanceProvider&gt;()) when it updates or invokes a
	/// command of CommandBehaviour.RequiresDatabase, RequiresInstance or Contextual.
	/// </summary>
	public interface ICommandInstanceProvider
	{
		/// <summary>
		/// The object for a command of the behaviour (CommandBehaviour.RequiresDatabase: a
		/// database); null when there is none.
		/// </summary>
		object GetCommandInstance(CommandBehaviour behaviour);
	}
}
