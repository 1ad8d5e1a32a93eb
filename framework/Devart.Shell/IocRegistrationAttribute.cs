using System;

namespace Devart.Shell
{
	/// <summary>
	/// Marks an exported IIocModuleRegistration class; the host runs it into the IoC container.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public sealed class IocRegistrationAttribute : FeatureDependentAttribute
	{
	}
}
