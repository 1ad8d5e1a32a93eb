using System;
using System.Collections.Generic;

namespace Devart.Shell
{
	/// <summary>
	/// The command handlers of a module, by command name and group. The host asks every target
	/// in turn (InvokeCommand, UpdateCommand) until one handles the command.
	/// </summary>
	public class CommandTarget : Common.CommandTargetHelper, ICommandTarget
	{
		private readonly Dictionary<string, KeyValuePair<CommandHandler, CommandHandler>> handlers = new Dictionary<string, KeyValuePair<CommandHandler, CommandHandler>>(StringComparer.OrdinalIgnoreCase);

		/// <param name="invoke">Runs the command; null when the command does nothing itself (a
		/// menu that holds other commands).</param>
		/// <param name="update">Sets the command's state; null leaves it as it is.</param>
		public void RegisterCommandHandlers(string name, string group, CommandHandler invoke, CommandHandler update)
		{
			handlers[Key(name, group)] = new KeyValuePair<CommandHandler, CommandHandler>(invoke, update);
		}

		public bool Contains(string name, string group)
		{
			return handlers.ContainsKey(Key(name, group));
		}

		/// <summary>
		/// Runs the command's invoke handler; NotHandled when there is none here.
		/// </summary>
		public CommandStatus InvokeCommand(ICommand command, object instance)
		{
			KeyValuePair<CommandHandler, CommandHandler> pair;
			if (!handlers.TryGetValue(Key(command.Name, command.Group), out pair) || pair.Key == null)
			{
				return CommandStatus.NotHandled;
			}
			CommandStatus status = CommandStatus.NotHandled;
			pair.Key(command, ref status, instance);
			return status == CommandStatus.NotHandled ? CommandStatus.Success : status;
		}

		/// <summary>
		/// Runs the command's update handler; NotHandled when there is none here.
		/// </summary>
		public CommandStatus UpdateCommand(ICommand command, object instance)
		{
			KeyValuePair<CommandHandler, CommandHandler> pair;
			if (!handlers.TryGetValue(Key(command.Name, command.Group), out pair) || pair.Value == null)
			{
				return CommandStatus.NotHandled;
			}
			CommandStatus status = CommandStatus.NotHandled;
			pair.Value(command, ref status, instance);
			return status;
		}

		private static string Key(string name, string group)
		{
			return group + "." + name;
		}
	}
}
