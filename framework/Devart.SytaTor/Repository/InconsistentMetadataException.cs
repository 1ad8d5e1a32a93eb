using System;

namespace Devart.SytaTor.Repository
{
	/// <summary>
	/// The metadata a server gave does not fit together (e.g. the database to read is not among
	/// the server's databases).
	/// </summary>
	[Serializable]
	public class InconsistentMetadataException : Exception
	{
		public InconsistentMetadataException(string message)
			: base(message)
		{
		}
	}
}
