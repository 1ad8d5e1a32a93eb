namespace Devart.Shell
{
	/// <summary>
	/// The kind of control a command shows as in a command bar or popup menu.
	/// </summary>
	public enum CommandBarControlType
	{
		Button,
		Command,
		ComboBox,
		Popup
	}
}
