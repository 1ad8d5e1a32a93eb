namespace Devart.Shell.Common
{
	/// <summary>
	/// Base of the user-settings providers; each describes itself by its [UserSettingsOption].
	/// </summary>
	public abstract class UserSettingsProvider
	{
	}
}
