using System.Collections.Generic;

namespace Devart.Shell
{
	/// <summary>
	/// Rules of an option group that an options page applies: which options are enabled, what
	/// they show, and what else changes when one is set.
	/// </summary>
	public interface IOptionGroupController
	{
		/// <summary>
		/// The text shown for the option's value; null shows the value itself.
		/// </summary>
		string GetDisplayText(object context, IOptionGroup group, string name);

		/// <summary>
		/// Whether the option is edited by Edit instead of in place.
		/// </summary>
		bool HasSpecialEditor(object context, IOptionGroup group, string name);

		/// <summary>
		/// Edits the option in its special editor; true when the value changed.
		/// </summary>
		bool Edit(object context, IOptionGroup group, string name, IList<string> optionsToRefresh);

		bool IsEnabled(object context, IOptionGroup group, string name);

		/// <summary>
		/// Whether the options page shows the option.
		/// </summary>
		bool IsVisible(object context, IOptionGroup group, string name);

		/// <summary>
		/// Whether the option may take the new value.
		/// </summary>
		bool OnValueChanging(object context, IOptionGroup group, string name, object newValue, IList<string> optionsToRefresh);

		object GetDefaultValue(object context, IOptionGroup group, string name);

		object GetValue(object context, IOptionGroup group, string name);

		/// <summary>
		/// Sets the option; the names of the other options it changed are added to optionsToRefresh.
		/// </summary>
		bool SetValue(object context, IOptionGroup group, string name, object value, IList<string> optionsToRefresh);

		/// <summary>
		/// The description of the option; null keeps the group's own.
		/// </summary>
		string GetDescription(object context, IOptionGroup group, string name);

		/// <summary>
		/// The caption of the option; null keeps the group's own.
		/// </summary>
		string GetName(object context, IOptionGroup group, string name);
	}
}
