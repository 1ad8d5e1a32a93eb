namespace VaultLib
{
	/// <summary>
	/// Default access of a repository.
	/// </summary>
	public enum VaultRepositoryAccess
	{
		NoAccess = 0,
		Access = 1
	}
}
