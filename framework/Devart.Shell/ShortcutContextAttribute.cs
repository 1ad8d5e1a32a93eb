using System;

namespace Devart.Shell
{
	/// <summary>
	/// Declares a shortcut context: its id and the resource class and key of its display name.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public sealed class ShortcutContextAttribute : FeatureDependentAttribute
	{
		public string Id { get; set; }

		public string Name { get; set; }

		public Type Resource { get; set; }
	}
}
