using System;
using System.IO;

namespace Devart.Shell.Common.Utils
{
	/// <summary>
	/// The folders the application keeps the user's files in.
	/// </summary>
	public static class RegUtils
	{
		/// <summary>
		/// The application's folder under the user's documents, made when create is true and it
		/// does not exist.
		/// </summary>
		public static string GetApplicationDocumentsDirectory(bool create)
		{
			string documents = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
			if (string.IsNullOrEmpty(documents))
			{
				documents = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
			}
			string directory = Path.Combine(documents, "SytaTor Studio");
			if (create && !Directory.Exists(directory))
			{
				Directory.CreateDirectory(directory);
			}
			return directory;
		}
	}
}
