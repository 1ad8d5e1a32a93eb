/*
 * Hands out one SqlDatabase per database name for a connection, creating it on first request and
 * returning that same instance afterwards.
 */
using System;
using System.Collections.Generic;
using Devart.Shell;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.SqlServer;

namespace Devart.SytaTor.Common.SqlServer
{
	/// <summary>
	/// The shared objects of a SQL Server connection: one SqlDatabase per database name.
	/// </summary>
	public class SqlDbObjectManager : IDbObjectManager
	{
		private readonly IDataConnectionSupport connection;
		/// <summary>
		/// Names match ignoring case, so 'Sales' and 'sales' share one SqlDatabase.
		/// </summary>
		private readonly Dictionary<string, SqlDatabase> databases = new Dictionary<string, SqlDatabase>(StringComparer.OrdinalIgnoreCase);

		public SqlDbObjectManager(IDataConnectionSupport connection)
		{
			this.connection = connection;
		}

		public IDbObject FindDatabase(string name, LockConnectionContext context = null)
		{
			// A null or empty name gets null, and nothing is created.
			if (string.IsNullOrEmpty(name))
			{
				return null;
			}
			// The lock keeps two threads from adding the same name twice.
			lock (databases)
			{
				SqlDatabase database;
				if (!databases.TryGetValue(name, out database))
				{
					database = new SqlDatabase(ServiceManager.GetContainer(Constants.SqlProviderId), name, connection, connection.ServerInformation);
					databases.Add(name, database);
				}
				return database;
			}
		}
	}
}
