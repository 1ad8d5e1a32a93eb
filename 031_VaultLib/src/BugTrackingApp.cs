namespace VaultLib
{
	/// <summary>
	/// Bug-tracking application a repository is joined to (VaultRepositoryOptions.BugTrackingApp).
	/// </summary>
	public enum BugTrackingApp
	{
		None = 0,
		Jira = 1
	}
}
