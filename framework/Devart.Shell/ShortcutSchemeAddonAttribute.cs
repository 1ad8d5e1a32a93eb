using System;

namespace Devart.Shell
{
	/// <summary>
	/// Declares key bindings that a module adds to a shortcut scheme (e.g. "Default").
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public sealed class ShortcutSchemeAddonAttribute : FeatureDependentAttribute
	{
		public ShortcutSchemeAddonAttribute(string scheme)
		{
			Scheme = scheme;
		}

		public string Scheme { get; private set; }
	}
}
