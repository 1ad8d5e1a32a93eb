using System.Collections.Generic;

namespace Devart.SytaTor
{
	/// <summary>
	/// Names read from a server once and kept per connection.
	/// </summary>
	public interface IDbObjectCache
	{
		/// <summary>
		/// The names of the server's databases (read on first use after a reset).
		/// </summary>
		IEnumerable<string> GetDatabaseNames(IDataConnectionSupport connection);

		/// <summary>
		/// Forgets the database names of the connection, so the next GetDatabaseNames reads them.
		/// </summary>
		void ResetDatabaseNamesCache(IDataConnectionSupport connection);

		/// <summary>
		/// The shared objects of the connection (the same manager for the same connection).
		/// </summary>
		IDbObjectManager GetManager(IDataConnectionSupport connection);
	}
}
