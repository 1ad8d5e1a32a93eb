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

		/// <summary>
		/// The name of the side as a message names it (a database, a file, a folder).
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Lets go of what the side holds open (a backup read as a database).
		/// </summary>
		void Close();
	}
}
