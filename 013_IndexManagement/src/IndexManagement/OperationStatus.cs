namespace IndexManagement
{
	/// <summary>
	/// The Result of a row of the action grid.
	/// </summary>
	internal enum OperationStatus
	{
		/// <summary>
		/// No fix has been asked for the row.
		/// </summary>
		Pending,
		/// <summary>
		/// The row is checked and waits for its turn in a running fix.
		/// </summary>
		Waiting,
		InProgress,
		Fixed,
		Error,
		/// <summary>
		/// The view's name for Error: a row whose fix failed shows its exception.
		/// </summary>
		Exception = Error
	}
}
