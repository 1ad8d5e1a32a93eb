namespace Devart.SytaTor
{
	/// <summary>
	/// A table of a database, as the data tools see it: the connection it was read from, its
	/// object id on the server and the database that holds it.
	/// </summary>
	public interface IDbTable
	{
		IDataConnectionSupport ConnectionSupport { get; }

		/// <summary>
		/// The schema-qualified name of the table, e.g. "dbo.Orders".
		/// </summary>
		string Name { get; }

		/// <summary>
		/// The table's object_id on the server.
		/// </summary>
		long ObjectId { get; }

		/// <summary>
		/// The database that holds the table.
		/// </summary>
		string Owner { get; }
	}
}
