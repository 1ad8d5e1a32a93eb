using System;
using System.IO;
using System.Linq;

namespace GDzv
{
	/// <summary>
	/// File and folder helpers.
	/// </summary>
	internal static class FileUtils
	{
		/// <summary>
		/// Returns the characters a file name may not hold on any system the product runs on.
		/// </summary>
		public static char[] GetInvalidFileChars()
		{
			return Path.GetInvalidFileNameChars().Union("<>:\"/\\|?*").ToArray();
		}

		/// <summary>
		/// Returns the path of a new, not yet created folder under the user's temporary folder.
		/// </summary>
		public static string GenerateTempDirectoryPath()
		{
			return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
		}

		/// <summary>
		/// Creates the folder (and its parents); with throwIfExists an existing folder is an error.
		/// </summary>
		public static void CreateFolder(string path, bool throwIfExists)
		{
			if (Directory.Exists(path))
			{
				if (throwIfExists)
				{
					throw new IOException(string.Format("The folder '{0}' already exists.", path));
				}
				return;
			}
			Directory.CreateDirectory(path);
		}

		/// <summary>
		/// Deletes a temporary folder with its contents; a folder that cannot be deleted (in use) is left.
		/// </summary>
		public static void DeleteTemporaryDirectory(string path)
		{
			if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
			{
				return;
			}
			try
			{
				Directory.Delete(path, true);
			}
			catch (IOException)
			{
			}
			catch (UnauthorizedAccessException)
			{
			}
		}
	}
}
