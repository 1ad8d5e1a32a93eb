namespace Devart.SytaTor.Controls
{
	/// <summary>
	/// The values a destination control (a connection, a database on it) lets its page bind to.
	/// </summary>
	public enum DestinationProperty
	{
		/// <summary>
		/// The chosen connection (IDataConnectionSupport).
		/// </summary>
		Connection,

		/// <summary>
		/// The support of the chosen connection (IDataConnectionSupport).
		/// </summary>
		DataConnectionSupport,

		/// <summary>
		/// The chosen database (string).
		/// </summary>
		Database
	}
}
