/*
 * Resolves a working folder against a repository root, and translates item names into full, root
 * or root-relative paths.
 */
using System;
using System.IO;

namespace Devart.SytaTor.VersionControl
{
	/// <summary>
	/// A folder of a working-folder repository.
	/// </summary>
	public class WorkingFolderPath : IRepositoryPath
	{
		public WorkingFolderPath(string root, string folder)
		{
			Root = root;
			// An empty folder means the root itself. A rooted folder, or any folder when the root
			// is empty, is kept as given; otherwise it is joined under the root, so root C:\repo
			// and folder db give C:\repo\db.
			Folder = string.IsNullOrEmpty(folder) ? root : (Path.IsPathRooted(folder) || string.IsNullOrEmpty(root) ? folder : Path.Combine(root, folder));
		}

		public string Root { get; private set; }

		public string Folder { get; private set; }

		public string TranslatePath(string item, RepositoryPathType type)
		{
			string path = string.IsNullOrEmpty(item) ? Folder : Path.Combine(Folder, item);
			switch (type)
			{
				case RepositoryPathType.Url:
					return path;
				case RepositoryPathType.RepositoryRoot:
					return Root;
				default:
					// For other kinds the path is made relative to the root by an ordinal,
					// case-sensitive prefix test, so C:\repo\db\a.sql becomes db\a.sql. A path
					// that does not start with the root is returned whole.
					if (string.IsNullOrEmpty(Root) || !path.StartsWith(Root, StringComparison.Ordinal))
					{
						return path;
					}
					return path.Substring(Root.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
			}
		}
	}
}
