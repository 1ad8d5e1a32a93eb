using System;

namespace Devart.Shell.Common.OptionGroup
{
	/// <summary>
	/// The caption of an option: the static string property ResourceName of Resource.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public sealed class NameAttribute : Attribute
	{
		public NameAttribute(Type resource, string resourceName)
		{
			Resource = resource;
			ResourceName = resourceName;
		}

		public Type Resource { get; private set; }

		public string ResourceName { get; private set; }
	}
}
