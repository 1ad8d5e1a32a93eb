using Devart.SytaTor.VersionControl;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// A repository and a revision of it that a comparison side is read from.
	/// </summary>
	public class SourceControlMetadataProviderInfo
	{
		public IRepositoryInfo RepositoryInfo { get; set; }

		public string RevisionId { get; set; }
	}
}
