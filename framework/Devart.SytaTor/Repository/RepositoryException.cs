using System;

namespace Devart.SytaTor.Repository
{
	/// <summary>
	/// A read of the repository failed; the inner exception is the cause.
	/// </summary>
	[Serializable]
	public class RepositoryException : Exception
	{
		public RepositoryException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
