namespace VaultLib
{
	/// <summary>
	/// What a watcher on a repository object is told about.
	/// </summary>
	public enum VaultWatcherType
	{
		File = 0,
		Folder = 1
	}
}
