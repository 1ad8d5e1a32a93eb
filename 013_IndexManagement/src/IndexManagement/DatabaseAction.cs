namespace IndexManagement
{
	/// <summary>
	/// Represents the stage of a task that works with the database.
	/// </summary>
	internal enum DatabaseAction
	{
		Refresh,
		/// <summary>
		/// The stage reported for each index while the fix scripts are applied.
		/// </summary>
		UpdateDatabase,
		GetScript,
		ExportToCsv
	}
}
