// Stands in for SQL Server, which cannot run here (see StandInServer).
namespace SqlServer.StandIn
{
	/// <summary>
	/// A server error that a stand-in entry raises: error number, message and severity class.
	/// </summary>
	public sealed class StandInError
	{
		internal StandInError(int number, string message, byte severity)
		{
			Number = number;
			Message = message;
			Class = severity;
		}

		/// <summary>
		/// The server error number.
		/// </summary>
		public int Number { get; }

		/// <summary>
		/// The error text.
		/// </summary>
		public string Message { get; }

		/// <summary>
		/// The severity class (16 unless the entry gives one).
		/// </summary>
		public byte Class { get; internal set; }
	}
}
