namespace VaultLib
{
	/// <summary>
	/// Outcome of a three-way merge (libsgdcore_lite._do_merge / _test_merge).
	/// </summary>
	public enum SGD_MergeResult
	{
		SGD_MergeResult_Ok_Same_As_Original,
		SGD_MergeResult_Ok_With_Changes,
		SGD_MergeResult_Conflicts,
		SGD_MergeResult_Error
	}
}
