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

		/// <summary>
		/// Sets every option that has a default value to it.
		/// </summary>
		void SetDefaults();

		/// <summary>
		/// Copies the value of every option into the same-named option of target.
		/// </summary>
		void CopyTo(IOptionGroup target);

		/// <summary>
		/// A new group of the same type holding the same values.
		/// </summary>
		IOptionGroup Clone();
	}
}
