using System;

namespace Devart.Shell
{
	/// <summary>
	/// Marks an exported user-settings provider; it is skipped when its Feature is not available.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public sealed class UserSettingsProviderAttribute : FeatureDependentAttribute
	{
	}
}
