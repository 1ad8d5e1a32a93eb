namespace Devart.SytaTor.TestSupport.SqlServer
{
	/// <summary>
	/// A result that also carries the value the operation made (e.g. the model of an added test),
	/// given whether or not the operation failed.
	/// </summary>
	public class RepositoryResult<T> : RepositoryResult
	{
		public RepositoryResult(T value, RepositoryResult result)
			: base(result.IsError, result.ErrorText, result.Exception)
		{
			Value = value;
		}

		public T Value { get; private set; }
	}
}
