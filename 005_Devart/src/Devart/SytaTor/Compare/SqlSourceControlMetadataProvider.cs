using System.Collections.Generic;
using System.IO;
using Devart.Shell;
using Devart.SytaTor.VersionControl;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// A revision of a source control repository as a comparison side: the object scripts of the
	/// repository's working folder (its Url when that is a local folder).
	/// </summary>
	public class SqlSourceControlMetadataProvider : ScriptFolderMetadataProvider
	{
		public SqlSourceControlMetadataProvider(IIocContainer container)
			: base(container)
		{
		}

		public IRepositoryInfo RepositoryInfo { get; set; }

		public string RevisionId { get; set; }

		public override string FolderPath
		{
			get
			{
				string folder = base.FolderPath;
				if (string.IsNullOrEmpty(folder) && RepositoryInfo != null && Directory.Exists(RepositoryInfo.Url ?? string.Empty))
				{
					folder = RepositoryInfo.Url;
				}
				return folder;
			}
			set { base.FolderPath = value; }
		}

		public override StorageTypes Type
		{
			get { return StorageTypes.Repository; }
		}
	}
}
