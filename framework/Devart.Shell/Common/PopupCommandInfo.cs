/*
 * Immutable description of one popup command: its name and group, the name and group of its
 * parent, its order and the kind of bar control that shows it.
 */
namespace Devart.Shell.Common
{
	/// <summary>
	/// A command shown by a <see cref="PopupProvider"/>.
	/// </summary>
	public class PopupCommandInfo
	{
		public PopupCommandInfo(string name, string group, string parentName, string parentGroup, int order, CommandBarControlType type)
		{
			Name = name;
			Group = group;
			ParentName = parentName;
			ParentGroup = parentGroup;
			Order = order;
			Type = type;
		}

		public string Name { get; private set; }

		public string Group { get; private set; }

		public string ParentName { get; private set; }

		public string ParentGroup { get; private set; }

		public int Order { get; private set; }

		public CommandBarControlType Type { get; private set; }
	}
}
