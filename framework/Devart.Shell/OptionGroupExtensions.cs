namespace Devart.Shell
{
	/// <summary>
	/// Untyped access to the options of an option group.
	/// </summary>
	public static class OptionGroupExtensions
	{
		public static object GetValue(this IOptionGroup group, string name)
		{
			return group.GetValue<object>(name);
		}

		/// <summary>
		/// The default value of the option; null when the group keeps no defaults.
		/// </summary>
		public static object GetDefaultValue(this IOptionGroup group, string name)
		{
			OptionGroup optionGroup = group as OptionGroup;
			return optionGroup != null ? optionGroup.GetDefaultValue(name) : null;
		}
	}
}
