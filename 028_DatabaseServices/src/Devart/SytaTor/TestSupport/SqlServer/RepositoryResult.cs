using System;

namespace Devart.SytaTor.TestSupport.SqlServer
{
	/// <summary>
	/// The outcome of a test support operation: an error flag with the error's text and exception,
	/// or success, which carries neither.
	/// </summary>
	public class RepositoryResult
	{
		public RepositoryResult(bool isError, string errorText, Exception exception)
		{
			IsError = isError;
			ErrorText = errorText;
			Exception = exception;
		}

		public bool IsError { get; private set; }

		public string ErrorText { get; private set; }

		public Exception Exception { get; private set; }
	}
}
