using System;

namespace Devart.Shell.Common.OptionGroup
{
	/// <summary>
	/// The name an option is stored and asked for under, when it differs from the member's name.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public sealed class MappingOptionAttribute : Attribute
	{
		public MappingOptionAttribute(string optionName)
		{
			OptionName = optionName;
		}

		public string OptionName { get; private set; }
	}
}
