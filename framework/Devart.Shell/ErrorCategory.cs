namespace Devart.Shell
{
	/// <summary>
	/// The kind of an entry of the error list.
	/// </summary>
	public enum ErrorCategory
	{
		Error,
		Warning,
		Message,
		/// <summary>
		/// An error of a unit test run (a test class or test that was not found).
		/// </summary>
		UtestError
	}
}
