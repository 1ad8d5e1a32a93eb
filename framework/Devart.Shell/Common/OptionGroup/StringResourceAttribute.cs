using System;

namespace Devart.Shell.Common.OptionGroup
{
	/// <summary>
	/// The caption (a resource string) of an option: the static string property ResourceName of Resource.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public sealed class StringResourceAttribute : Attribute
	{
		public StringResourceAttribute(Type resource, string resourceName)
		{
			Resource = resource;
			ResourceName = resourceName;
		}

		public Type Resource { get; private set; }

		public string ResourceName { get; private set; }
	}
}
