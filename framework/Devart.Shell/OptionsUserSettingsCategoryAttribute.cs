using System;

namespace Devart.Shell
{
	/// <summary>
	/// Puts a user-settings provider in the options category of the user settings.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public class OptionsUserSettingsCategoryAttribute : Attribute
	{
	}
}
