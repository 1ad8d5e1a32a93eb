/*
 * Keeps the registered commands in a dictionary keyed by group and name, ignoring case. Adding a
 * command with an existing key replaces it instead of throwing. The shorter Add overloads fill in
 * image -1 and CommandBehaviour.None. Groups are kept in a list in the order added, and a name
 * that differs only in case is added once.
 */
using System;
using System.Collections.Generic;
using Devart.Shell.Integration.Interfaces;

namespace Devart.Shell
{
	/// <summary>
	/// Collects the commands and command groups that modules register; a command is known by its
	/// group and name, and registering it again replaces it.
	/// </summary>
	internal sealed class CommandsIntegration : ICommandsIntegration
	{
		private readonly List<string> groups = new List<string>();
		/// <summary>
		/// The key comparer ignores case, so "Save" in group "File" and "save" in group "file" are
		/// the same command.
		/// </summary>
		private readonly Dictionary<string, CommandDefinition> commands = new Dictionary<string, CommandDefinition>(StringComparer.OrdinalIgnoreCase);

		public IEnumerable<CommandDefinition> Commands
		{
			get { return commands.Values; }
		}

		public void Add(string name, string group, string category, string text, string toolTip, int imageId, CommandBehaviour behavior)
		{
			// Assigning by index overwrites an existing definition with the same key.
			commands[Key(name, group)] = new CommandDefinition
			{
				Name = name,
				Group = group,
				Category = category,
				Text = text,
				ToolTip = toolTip,
				ImageId = imageId,
				Behaviour = behavior
			};
		}

		public void Add(string name, string group, string category, string text, string toolTip)
		{
			Add(name, group, category, text, toolTip, -1, CommandBehaviour.None);
		}

		public void Add(string name, string group, string category, string text, string toolTip, int imageId)
		{
			Add(name, group, category, text, toolTip, imageId, CommandBehaviour.None);
		}

		public bool Contains(string commandName, string commandGroup)
		{
			return commands.ContainsKey(Key(commandName, commandGroup));
		}

		public void AddGroup(string name)
		{
			if (!ContainsGroup(name))
			{
				groups.Add(name);
			}
		}

		public bool ContainsGroup(string name)
		{
			// This is a linear, case-insensitive search through the list of groups.
			return groups.Exists(g => string.Equals(g, name, StringComparison.OrdinalIgnoreCase));
		}

		private static string Key(string name, string group)
		{
			// The separator keeps pairs apart that plain joining would merge: group "a" with name
			// "bc" and group "ab" with name "c" give different keys.
			return group + "\u0001" + name;
		}
	}
}
