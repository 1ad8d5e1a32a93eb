using System;

namespace Devart.Shell.Common.OptionGroup
{
	/// <summary>
	/// Marks an option of an option group that is kept in the settings file.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public sealed class PersistentAttribute : Attribute
	{
	}
}
