using System;
using System.Collections.Generic;

namespace Devart.Shell
{
	/// <summary>
	/// Holds the [OptionGroup] types of the loaded modules; a group is created on first request
	/// and set to its defaults. (The settings file and the options dialog are the GUI host's.)
	/// </summary>
	internal sealed class OptionsService : IOptionsService
	{
		private readonly Dictionary<string, Type> groupTypes = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
		private readonly Dictionary<string, IOptionGroup> groups = new Dictionary<string, IOptionGroup>(StringComparer.OrdinalIgnoreCase);

		/// <summary>
		/// A later group of the same name replaces an earlier one (e.g. a product's own "Shell"
		/// group over the common one).
		/// </summary>
		public void AddGroup(string name, Type groupType)
		{
			lock (groups)
			{
				groupTypes[name ?? groupType.Name] = groupType;
				groups.Remove(name ?? groupType.Name);
			}
		}

		public IOptionGroup GetOptionGroup(string name)
		{
			if (name == null)
			{
				return null;
			}
			lock (groups)
			{
				IOptionGroup group;
				Type groupType;
				if (!groups.TryGetValue(name, out group) && groupTypes.TryGetValue(name, out groupType))
				{
					group = (IOptionGroup)Activator.CreateInstance(groupType, true);
					OptionGroup optionGroup = group as OptionGroup;
					if (optionGroup != null)
					{
						optionGroup.SetDefaults();
					}
					groups.Add(name, group);
				}
				return group;
			}
		}
	}
}
