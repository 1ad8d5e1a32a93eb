using System;

namespace Devart.SytaTor.VersionControl
{
	/// <summary>
	/// Makes the clients and paths of a repository by its kind.
	/// </summary>
	public static class VersionControlFactory
	{
		public static IVersionControlClient CreateClient(IRepositoryInfo repositoryInfo)
		{
			if (repositoryInfo == null)
			{
				throw new ArgumentNullException("repositoryInfo");
			}
			switch (repositoryInfo.VersionControl)
			{
				case VersionControlType.WorkingFolder:
					return new WorkingFolderClient(repositoryInfo);
				default:
					throw new NotSupportedException(repositoryInfo.VersionControl.ToString());
			}
		}

		/// <summary>
		/// The folder of the repository (a path relative to its root, or a full path).
		/// </summary>
		public static IRepositoryPath CreatePath(IRepositoryInfo repositoryInfo, string folder)
		{
			if (repositoryInfo == null)
			{
				throw new ArgumentNullException("repositoryInfo");
			}
			switch (repositoryInfo.VersionControl)
			{
				case VersionControlType.WorkingFolder:
					return new WorkingFolderPath(repositoryInfo.Url, folder);
				default:
					throw new NotSupportedException(repositoryInfo.VersionControl.ToString());
			}
		}
	}
}
