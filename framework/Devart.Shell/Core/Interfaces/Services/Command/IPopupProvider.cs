namespace Devart.Shell.Core.Interfaces.Services.Command
{
	/// <summary>
	/// The popup menu of a view (PopupProvider) as the view sees it: the view hands it the
	/// handlers of the commands the popup shows.
	/// </summary>
	public interface IPopupProvider
	{
		void RegisterCommandHandlers(string name, string group, CommandHandler invoke, CommandHandler update);
	}
}
