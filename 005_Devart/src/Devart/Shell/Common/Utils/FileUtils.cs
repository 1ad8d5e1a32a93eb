using System.IO;
using System.Linq;

namespace Devart.Shell.Common.Utils
{
	/// <summary>
	/// Checks of file and folder paths typed in by the user.
	/// </summary>
	internal static class FileUtils
	{
		/// <summary>
		/// True when the path has none of the characters a path cannot hold.
		/// </summary>
		public static bool IsFileOrFolderPathValid(string path)
		{
			return !string.IsNullOrEmpty(path) && path.IndexOfAny(Path.GetInvalidPathChars()) < 0;
		}

		/// <summary>
		/// The printable characters a path cannot hold, for a message; with include, also those
		/// a file or folder name cannot hold (e.g. \ / : * ?).
		/// </summary>
		public static string GetInvalidCharsString(bool include)
		{
			char[] chars = include ? Path.GetInvalidFileNameChars() : Path.GetInvalidPathChars();
			return string.Join(" ", chars.Where(c => !char.IsControl(c)).Select(c => c.ToString()));
		}
	}
}
