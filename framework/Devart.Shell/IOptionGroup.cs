namespace Devart.Shell
{
	/// <summary>
	/// A named set of options (an [OptionGroup] class), read and written by option name.
	/// </summary>
	public interface IOptionGroup
	{
		/// <summary>
		/// The option's value converted to T; throws for an option the group does not have.
		/// </summary>
		T GetValue<T>(string name);

		/// <summary>
		/// Sets the option, converting the value to the option's type.
		/// </summary>
		void SetValue(string name, object value);

		bool IsOptionSupported(string name);
	}
}
