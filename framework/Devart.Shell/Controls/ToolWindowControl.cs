namespace Devart.Shell.Controls
{
	/// <summary>
	/// The content of a tool window or document window: a scalable control that follows the
	/// visual style.
	/// </summary>
	public class ToolWindowControl : ScalableControl, IShortcutContextProvider, ICommandTarget
	{
		private readonly CommandTarget commandTarget = new CommandTarget();

		/// <summary>
		/// Registers the handlers of a command the window handles while it is active.
		/// </summary>
		public void RegisterCommandHandlers(string name, string group, CommandHandler invoke, CommandHandler update)
		{
			commandTarget.RegisterCommandHandlers(name, group, invoke, update);
		}

		/// <summary>
		/// Whether the window has handlers of the command.
		/// </summary>
		public bool ContainsCommand(string name, string group)
		{
			return commandTarget.Contains(name, group);
		}

		public virtual CommandStatus UpdateCommand(ICommand command, object instance)
		{
			return commandTarget.UpdateCommand(command, instance);
		}

		public virtual CommandStatus InvokeCommand(ICommand command, object instance)
		{
			return commandTarget.InvokeCommand(command, instance);
		}

		/// <summary>
		/// The shortcut context that applies while the control has focus; null for the host's
		/// default shortcuts.
		/// </summary>
		public virtual string ShortcutContext
		{
			get { return null; }
		}

		/// <summary>
		/// The help topic of the window.
		/// </summary>
		public string HelpKeyword { get; set; }
	}
}
