namespace Devart.SytaTor.Repository
{
	/// <summary>
	/// What a repository reads and how.
	/// </summary>
	public class RepositoryOptions
	{
		public RepositoryOptions(IDbObjectSourceConnection connection)
		{
			Connection = connection;
		}

		public IDbObjectSourceConnection Connection { get; private set; }

		/// <summary>
		/// True makes the mappers also read what each object refers to (IDbObjectModel.References).
		/// </summary>
		public bool DetectDependencies { get; set; }
	}
}
