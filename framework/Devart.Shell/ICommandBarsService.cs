using System.Drawing;

namespace Devart.Shell
{
	/// <summary>
	/// The host's menus and toolbars (ServiceManager.CommandBars).
	/// </summary>
	public interface ICommandBarsService
	{
		/// <summary>
		/// Shows the context menu of the data (e.g. the selected objects) at the screen position;
		/// its commands go to the command target first.
		/// </summary>
		void ShowPopup(Point position, object data, CommandTarget commandTarget);

		/// <summary>
		/// Shows the popup of a view (a PopupProvider) with the commands it has handlers for.
		/// </summary>
		void ShowPopup(Point position, object data, Devart.Shell.Core.Interfaces.Services.Command.IPopupProvider popupProvider);

		/// <summary>
		/// Whether the menu or toolbar of the name is shown now.
		/// </summary>
		bool IsCommandBarVisible(string name);
	}
}
