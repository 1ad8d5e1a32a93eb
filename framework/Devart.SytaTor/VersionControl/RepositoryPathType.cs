namespace Devart.SytaTor.VersionControl
{
	/// <summary>
	/// The forms of a repository path.
	/// </summary>
	public enum RepositoryPathType
	{
		/// <summary>
		/// The path as the repository names it (a folder's full path).
		/// </summary>
		Url,

		/// <summary>
		/// The repository's root.
		/// </summary>
		RepositoryRoot,

		/// <summary>
		/// The path relative to the repository's root.
		/// </summary>
		Relative
	}
}
