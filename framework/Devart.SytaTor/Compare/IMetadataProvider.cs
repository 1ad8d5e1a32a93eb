namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// The source or target of a comparison: where its objects are read from.
	/// </summary>
	public interface IMetadataProvider
	{
		StorageTypes Type { get; }

		/// <summary>
		/// The server the objects come from (for a database) or are scripted for.
		/// </summary>
		IServerInformation ServerInformation { get; }
	}
}
