namespace Devart.SytaTor.Repository
{
	/// <summary>
	/// Reads objects from the repository's source into the repository.
	/// </summary>
	public interface IObjectMapper
	{
		/// <summary>
		/// Adds the objects of the source (options.Connection) to the repository.
		/// </summary>
		void Fill(IObjectRepository repository, RepositoryOptions options);
	}
}
