namespace VaultLib
{
	/// <summary>
	/// Index of a merge input in the baton and hunk arrays.
	/// </summary>
	public enum svn_diff_datasource_e
	{
		svn_diff_datasource_original = 0,
		svn_diff_datasource_modified = 1,
		svn_diff_datasource_latest = 2
	}
}
