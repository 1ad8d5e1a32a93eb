namespace IndexManagement
{
	/// <summary>
	/// Represents the operation to perform on an index.
	/// </summary>
	internal enum IndexOperation
	{
		/// <summary>
		/// Specifies that is nothing to do.
		/// </summary>
		None,
		/// <summary>
		/// Reorganizes the index.
		/// </summary>
		Reorganize,
		/// <summary>
		/// Rebuilds the index.
		/// </summary>
		Rebuild
	}
}
