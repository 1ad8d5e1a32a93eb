using System.Globalization;

namespace Devart.Shell
{
	/// <summary>
	/// The running host (ServiceManager.Shell).
	/// </summary>
	public interface IShellService
	{
		IProductInfo ProductInfo { get; }

		/// <summary>
		/// The culture the shell formats its texts with.
		/// </summary>
		CultureInfo LocaleInfo { get; }

		/// <summary>
		/// The environment the shell runs in (None for the command-line host).
		/// </summary>
		IdeType IdeType { get; }

		/// <summary>
		/// Raised when the main window is about to close, before the modules are detached.
		/// </summary>
		event ShellClosingEventHandler Closing;
	}
}
