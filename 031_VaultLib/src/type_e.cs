namespace VaultLib
{
	/// <summary>
	/// Kind of a diff hunk (svn_diff_t.type).
	/// </summary>
	public enum type_e
	{
		type_common,
		type_diff_modified,
		type_diff_latest,
		type_diff_common,
		type_conflict
	}
}
