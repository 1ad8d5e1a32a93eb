using System;
using System.IO;
using System.Linq;

namespace IndexManagement
{
	/// <summary>
	/// Builds file names from document names.
	/// </summary>
	internal static class FileUtils
	{
		/// <summary>
		/// Replaces each character a file name cannot hold with "_".
		/// </summary>
		public static string ValidateDocumentName(string name)
		{
			if (string.IsNullOrEmpty(name))
			{
				return string.Empty;
			}
			char[] invalid = Path.GetInvalidFileNameChars();
			return new string(name.Select(c => invalid.Contains(c) ? '_' : c).ToArray());
		}

		/// <summary>
		/// Appends the current time in the given format, after a space when separate is true.
		/// </summary>
		public static string AppendTimestamp(string name, bool separate, string format)
		{
			return name + (separate ? " " : string.Empty) + DateTime.Now.ToString(format, System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
