/*
 * Holds one server-reported error as values set once by the constructor; SqlException.From builds
 * one from each System.Data.SqlClient error, and ToString gives the message text alone.
 */
namespace Devart.Data.SqlServer
{
	/// <summary>
	/// One error or warning a server reports.
	/// </summary>
	public sealed class SqlError
	{
		public SqlError(int number, byte state, byte errorClass, string server, string message, string procedure, int lineNumber)
		{
			Number = number;
			State = state;
			Class = errorClass;
			Server = server;
			Message = message;
			Procedure = procedure;
			LineNumber = lineNumber;
		}

		public int Number { get; }

		public byte State { get; }

		/// <summary>
		/// The severity class.
		/// </summary>
		public byte Class { get; }

		public string Server { get; }

		public string Message { get; }

		public string Procedure { get; }

		public int LineNumber { get; }

		public override string ToString()
		{
			// Number, class and state are left out of the text.
			return Message;
		}
	}
}
