using System;

namespace Devart.Data.SqlServer
{
	/// <summary>
	/// An info message sent by the server (PRINT output, SET STATISTICS reports, warnings of
	/// severity 10 or lower) while a command runs.
	/// </summary>
	public class SqlInfoMessageEventArgs : EventArgs
	{
		public SqlInfoMessageEventArgs(string message)
		{
			Message = message;
		}

		/// <summary>
		/// The message text.
		/// </summary>
		public string Message { get; }

		public override string ToString()
		{
			return Message;
		}
	}
}
