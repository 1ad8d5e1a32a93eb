/*
 * Caches two things per connection in ConditionalWeakTables keyed by the connection object, so the
 * entries go away with that connection: the database names the server reports, sorted by name, and
 * one SqlDbObjectManager. The names are queried once, and the same list comes back on every call
 * until ResetDatabaseNamesCache drops it.
 */
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using Devart.SytaTor.Utils;

namespace Devart.SytaTor.Common.SqlServer
{
	/// <summary>
	/// The database names of SQL Servers, read from sys.databases and kept per connection.
	/// </summary>
	public class SqlDbObjectCache : IDbObjectCache
	{
		private const string DatabaseNamesQuery = "SELECT name FROM sys.databases ORDER BY name";

		private static readonly ConditionalWeakTable<IDataConnectionSupport, List<string>> databaseNames = new ConditionalWeakTable<IDataConnectionSupport, List<string>>();

		public IEnumerable<string> GetDatabaseNames(IDataConnectionSupport connection)
		{
			lock (databaseNames)
			{
				List<string> names;
				// Reading and filling happen under one lock, so two threads asking about the same
				// connection run the query only once, and Add never meets a key that is already
				// there.
				if (databaseNames.TryGetValue(connection, out names))
				{
					return names;
				}
				names = new List<string>();
				QueryHelper.ExecuteReader(connection, DatabaseNamesQuery, null, delegate(IDataReader reader)
				{
					while (reader.Read())
					{
						names.Add(reader.IsDBNull(0) ? null : reader.GetString(0));
					}
				}, null);
				databaseNames.Add(connection, names);
				return names;
			}
		}

		private static readonly ConditionalWeakTable<IDataConnectionSupport, SqlDbObjectManager> managers = new ConditionalWeakTable<IDataConnectionSupport, SqlDbObjectManager>();

		public IDbObjectManager GetManager(IDataConnectionSupport connection)
		{
			return managers.GetValue(connection, c => new SqlDbObjectManager(c));
		}

		public void ResetDatabaseNamesCache(IDataConnectionSupport connection)
		{
			lock (databaseNames)
			{
				databaseNames.Remove(connection);
			}
		}
	}
}
