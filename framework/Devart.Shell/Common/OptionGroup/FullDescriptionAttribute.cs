using System;

namespace Devart.Shell.Common.OptionGroup
{
	/// <summary>
	/// The description of an option: the static string property ResourceName of Resource.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public sealed class FullDescriptionAttribute : Attribute
	{
		public FullDescriptionAttribute(Type resource, string resourceName)
		{
			Resource = resource;
			ResourceName = resourceName;
		}

		public Type Resource { get; private set; }

		public string ResourceName { get; private set; }
	}
}
