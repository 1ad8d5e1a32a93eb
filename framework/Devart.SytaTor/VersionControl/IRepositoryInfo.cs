namespace Devart.SytaTor.VersionControl
{
	/// <summary>
	/// A repository a database is linked to.
	/// </summary>
	public interface IRepositoryInfo
	{
		/// <summary>
		/// The name the user gave the repository.
		/// </summary>
		string Name { get; }

		VersionControlType VersionControl { get; }

		/// <summary>
		/// Where the repository is: for a working folder, the folder's path.
		/// </summary>
		string Url { get; }
	}
}
