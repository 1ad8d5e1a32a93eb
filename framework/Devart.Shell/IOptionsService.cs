namespace Devart.Shell
{
	/// <summary>
	/// The option groups of the loaded modules (ServiceManager.Options).
	/// </summary>
	public interface IOptionsService
	{
		/// <summary>
		/// The group named by its [OptionGroup(Name = ...)]; null when no loaded module has it.
		/// </summary>
		IOptionGroup GetOptionGroup(string name);

		/// <summary>
		/// The value of the option of the group; null when the group or the option is unknown.
		/// </summary>
		object GetValue(string groupName, string optionName);

		/// <summary>
		/// Starts editing the group: returns a copy of it that FinishEditGroup saves or drops.
		/// </summary>
		IOptionGroup StartEditGroup(string name);

		/// <summary>
		/// Ends the edit StartEditGroup began: save copies the edited values into the group,
		/// writes the settings file and raises OptionsChanged.
		/// </summary>
		void FinishEditGroup(string name, bool save);

		/// <summary>
		/// Opens the options dialog at the page given as "Category\Id" (or "Id"); the command-line
		/// host has no dialog and does nothing.
		/// </summary>
		void EditOptions(string pagePath);

		event System.EventHandler<OptionsChangedEventArgs> OptionsChanged;
	}
}
