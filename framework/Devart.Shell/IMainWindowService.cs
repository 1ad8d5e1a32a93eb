using System.Windows.Forms;

namespace Devart.Shell
{
	/// <summary>
	/// The main window of the GUI host.
	/// </summary>
	public interface IMainWindowService
	{
		IWin32Window Window { get; }
	}
}
