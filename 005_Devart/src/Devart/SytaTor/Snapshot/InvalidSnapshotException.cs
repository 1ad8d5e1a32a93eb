using System;

namespace Devart.SytaTor.Snapshot
{
	/// <summary>
	/// A file that is no schema snapshot.
	/// </summary>
	[Serializable]
	public class InvalidSnapshotException : Exception
	{
		public InvalidSnapshotException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		protected InvalidSnapshotException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
	}
}
