using System.IO;
using System.Linq;

namespace Devart.SytaTor.Documenter.Html
{
	/// <summary>
	/// Path checks.
	/// </summary>
	internal static class FileUtils
	{
		/// <summary>
		/// True when the path has no characters the file system forbids and can be made full.
		/// </summary>
		public static bool IsFileOrFolderPathValid(string path)
		{
			if (string.IsNullOrWhiteSpace(path) || path.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
				return false;
			try
			{
				string fileName = Path.GetFileName(Path.GetFullPath(path));
				return !fileName.Any(c => Path.GetInvalidFileNameChars().Contains(c));
			}
			catch (System.Exception)
			{
				return false;
			}
		}
	}
}
