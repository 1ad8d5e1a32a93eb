using System;

namespace Devart.Shell.Core
{
	/// <summary>
	/// Base of a module's key bindings for a shortcut scheme: the type whose assembly holds the
	/// bindings and the name they are kept under.
	/// </summary>
	public abstract class ShortcutSchemeComponent
	{
		protected ShortcutSchemeComponent(Type resourceType, string name)
		{
			ResourceType = resourceType;
			Name = name;
		}

		public Type ResourceType { get; private set; }

		public string Name { get; private set; }
	}
}
