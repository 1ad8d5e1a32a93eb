using System;

namespace Devart.Shell
{
	/// <summary>
	/// Marks an exported option group; ServiceManager.Options.GetOptionGroup(Name) gives it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public sealed class OptionGroupAttribute : FeatureDependentAttribute
	{
		public string Name { get; set; }
	}
}
