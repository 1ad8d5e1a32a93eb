using System;

namespace Devart.Shell
{
	/// <summary>
	/// An error meant for the user: its message is shown as it is, without a report of the
	/// program's state.
	/// </summary>
	[Serializable]
	public class MessageException : Exception
	{
		public MessageException(string message)
			: base(message)
		{
		}

		public MessageException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		protected MessageException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
	}
}
