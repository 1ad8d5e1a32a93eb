namespace Devart.SytaTor.VersionControl
{
	/// <summary>
	/// A folder of a repository.
	/// </summary>
	public interface IRepositoryPath
	{
		/// <summary>
		/// The path of the item (null: the folder itself) in the given form; null when the
		/// repository has no such form.
		/// </summary>
		string TranslatePath(string item, RepositoryPathType type);
	}
}
