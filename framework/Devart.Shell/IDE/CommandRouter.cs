using System;
using System.Collections.Generic;
using System.Linq;

namespace Devart.Shell.IDE
{
	/// <summary>
	/// The commands the modules registered and the handlers of the attached modules: a command is
	/// updated and invoked through the first target that handles it. A command that no target can
	/// invoke is shown disabled.
	/// </summary>
	internal sealed class CommandRouter
	{
		private readonly List<ShellCommand> commands;
		private readonly IList<CommandTarget> targets;

		public CommandRouter(IEnumerable<CommandDefinition> definitions, IList<CommandTarget> targets)
		{
			commands = definitions.Select(d => new ShellCommand(d)).ToList();
			this.targets = targets;
		}

		public IList<ShellCommand> Commands
		{
			get { return commands; }
		}

		/// <summary>
		/// The window whose handlers go before the modules' (the active document's content); null
		/// for none.
		/// </summary>
		public Func<System.Windows.Forms.Control> ActiveWindow { get; set; }

		/// <summary>
		/// The active window when it has handlers of the command: a tool window that registered
		/// them, or a document that is a command target itself (a code editor) and updates it.
		/// </summary>
		private ICommandTarget FindWindowTarget(ShellCommand command)
		{
			Controls.ToolWindowControl window = ActiveWindow != null ? ActiveWindow() as Controls.ToolWindowControl : null;
			ICommandTarget document = window == null && ActiveWindow != null ? ActiveWindow() as ICommandTarget : null;
			if (document != null)
			{
				CommandStatus status = document.UpdateCommand(command, null);
				return status != CommandStatus.NotHandled && status != CommandStatus.NotSupported ? document : null;
			}
			return window != null && window.ContainsCommand(command.Name, command.Group) ? window : null;
		}

		public ShellCommand Find(string name, string group)
		{
			return commands.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase)
				&& string.Equals(c.Group, group, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Sets the command's state: its behaviour's defaults, then the update handler of the
		/// target that has the command.
		/// </summary>
		public void Update(ShellCommand command, object instance)
		{
			command.Reset();
			ICommandTarget window = FindWindowTarget(command);
			if (window != null)
			{
				try
				{
					window.UpdateCommand(command, instance);
				}
				catch (Exception ex)
				{
					ServiceManager.TraceException(window, ex);
				}
				return;
			}
			CommandTarget target = FindTarget(command);
			if (target == null)
			{
				command.Enabled = false;
				return;
			}
			try
			{
				target.UpdateCommand(command, instance);
			}
			catch (Exception ex)
			{
				ServiceManager.TraceException(target, ex);
			}
		}

		/// <summary>
		/// Runs the command's invoke handler when the update leaves it enabled; a checkable command
		/// changes its check first. An exception of the handler is reported to the user.
		/// </summary>
		public CommandStatus Invoke(ShellCommand command, object instance)
		{
			Update(command, instance);
			if (!command.Enabled || !command.Visible)
			{
				return CommandStatus.NotHandled;
			}
			if ((command.Definition.Behaviour & CommandBehaviour.Checkable) != 0)
			{
				command.Checked = !command.Checked;
			}
			ICommandTarget window = FindWindowTarget(command);
			if (window != null)
			{
				try
				{
					return window.InvokeCommand(command, instance);
				}
				catch (Exception ex)
				{
					ServiceManager.HandleException(window, ex);
					return CommandStatus.Failed;
				}
			}
			foreach (CommandTarget target in targets.ToList())
			{
				try
				{
					CommandStatus status = target.InvokeCommand(command, instance);
					if (status != CommandStatus.NotHandled)
					{
						return status;
					}
				}
				catch (Exception ex)
				{
					ServiceManager.HandleException(target, ex);
					return CommandStatus.Failed;
				}
			}
			return CommandStatus.NotHandled;
		}

		private CommandTarget FindTarget(ShellCommand command)
		{
			return targets.FirstOrDefault(t => t.Contains(command.Name, command.Group));
		}
	}
}
