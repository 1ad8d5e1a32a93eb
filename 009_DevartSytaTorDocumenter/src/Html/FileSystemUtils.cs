using System.Collections.Generic;
using System.IO;

namespace Devart.SytaTor.Documenter.Html
{
	/// <summary>
	/// Folder copying and the navigation path of a page.
	/// </summary>
	internal static class FileSystemUtils
	{
		/// <summary>
		/// Copies the folder's files and subfolders into the target (which is created), replacing
		/// files of the same name. A missing source copies nothing.
		/// </summary>
		public static void DirectoryCopy(string sourcePath, string targetPath)
		{
			if (!Directory.Exists(sourcePath))
				return;
			Directory.CreateDirectory(targetPath);
			foreach (string file in Directory.GetFiles(sourcePath))
				File.Copy(file, Path.Combine(targetPath, Path.GetFileName(file)), true);
			foreach (string directory in Directory.GetDirectories(sourcePath))
				DirectoryCopy(directory, Path.Combine(targetPath, Path.GetFileName(directory)));
		}

		/// <summary>
		/// The owners of the model from the top (below the root) down to the model itself: the
		/// breadcrumbs of its page.
		/// </summary>
		public static IList<IDocModel> GetNavigationPath(IDocModel model)
		{
			var path = new List<IDocModel>();
			for (IDocModel item = model; item != null && item.ObjectType != "Root"; item = item.Owner)
				path.Insert(0, item);
			return path;
		}
	}
}
