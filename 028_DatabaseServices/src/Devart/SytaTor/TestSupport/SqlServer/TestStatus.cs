namespace Devart.SytaTor.TestSupport.SqlServer
{
	/// <summary>
	/// Specifies the status of the unit test.
	/// </summary>
	public enum TestStatus
	{
		/// <summary>
		/// Indicates whether the unit test is not executed yet.
		/// </summary>
		None = 0,

		/// <summary>
		/// Indicates whether the unit test is pending execution.
		/// </summary>
		Pending = 1,

		/// <summary>
		/// Indicates whether the unit test is Executing
		/// </summary>
		Executing = 2,

		/// <summary>
		/// Indicates whether the unit test is succeeded
		/// </summary>
		Succeeded = 3,
		/// <summary>
		/// Indicates whether the unit test is failed.
		/// </summary>
		Failed = 4,

		/// <summary>
		/// Indicates whether the unit test is aborted.
		/// </summary>
		Aborted = 5,

		/// <summary>
		/// Indicates whether an error occurred during the unit test.
		/// </summary>
		Error = 6,

		/// <summary>
		/// Indicates whether the unit test is not executed cause error occured.
		/// </summary>
		NotExecuted = 7
	}
}
