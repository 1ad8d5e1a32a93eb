namespace VaultLib
{
	/// <summary>
	/// Index of a side in lcs_t.position.
	/// </summary>
	public enum svn_diff_val_e
	{
		svn_diff_val_original = 0,
		svn_diff_val_modified = 1
	}
}
