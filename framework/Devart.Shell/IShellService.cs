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
	}
}
