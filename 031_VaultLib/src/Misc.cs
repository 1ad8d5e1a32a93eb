using System;
using System.IO;

namespace VaultLib
{
	/// <summary>
	/// Small helpers shared by the Vault libraries.
	/// </summary>
	public class Misc
	{
		private Misc()
		{
		}

		/// <summary>
		/// True for null, empty or white-space-only text.
		/// </summary>
		public static bool stringIsBlank(string s)
		{
			return (s == null) || (s.Trim().Length == 0);
		}

		/// <summary>
		/// A file size for display: bytes, KB, MB or GB.
		/// </summary>
		public static string GetPrettyFileSize(long length)
		{
			const double KB = 1024.0;
			if (length < KB)
			{
				return string.Format("{0} bytes", length);
			}
			if (length < KB * KB)
			{
				return string.Format("{0:0.##} KB", length / KB);
			}
			if (length < KB * KB * KB)
			{
				return string.Format("{0:0.##} MB", length / (KB * KB));
			}
			return string.Format("{0:0.##} GB", length / (KB * KB * KB));
		}

		/// <summary>
		/// Sets the attributes of a file on disk.
		/// </summary>
		public static void SetFileAttributes(string path, FileAttributes attributes)
		{
			File.SetAttributes(path, attributes);
		}

		/// <summary>
		/// The highest service version that both the server and the client support, or 0 when they
		/// share none.
		/// </summary>
		public static int GetHighestSupportedVersion(int[] serverVersions, int[] clientVersions)
		{
			int highest = 0;
			if ((serverVersions == null) || (clientVersions == null))
			{
				return highest;
			}
			foreach (int s in serverVersions)
			{
				if ((s > highest) && (Array.IndexOf(clientVersions, s) >= 0))
				{
					highest = s;
				}
			}
			return highest;
		}
	}
}
