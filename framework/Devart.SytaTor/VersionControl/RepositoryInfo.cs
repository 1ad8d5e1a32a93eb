using System;

namespace Devart.SytaTor.VersionControl
{
	/// <summary>
	/// A repository a database is linked to, as the links file keeps it.
	/// </summary>
	[Serializable]
	public class RepositoryInfo : IRepositoryInfo
	{
		public RepositoryInfo()
		{
		}

		public RepositoryInfo(string name, VersionControlType versionControl, string url)
		{
			Name = name;
			VersionControl = versionControl;
			Url = url;
		}

		public string Name { get; set; }

		public VersionControlType VersionControl { get; set; }

		public string Url { get; set; }
	}
}
