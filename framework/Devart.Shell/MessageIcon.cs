namespace Devart.Shell
{
	/// <summary>
	/// The icon of a message box (IMessagesService.ShowMessage).
	/// </summary>
	public enum MessageIcon
	{
		None,
		Error,
		Warning,
		Information,
		Question
	}
}
