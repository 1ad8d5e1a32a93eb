using System;
using System.Collections;
using System.Data;
using Devart.SytaTor.Data;

namespace Devart.SytaTor.Utils
{
	/// <summary>
	/// Runs queries through a connection support (on a locked connection that is unlocked
	/// afterwards) or through a command the caller holds. The "Uncommited" forms lock the
	/// connection with the ReadUncommitedConnectionLocker, so the reads take no shared locks.
	/// </summary>
	public static class QueryHelper
	{
		/// <summary>
		/// Runs the query on a connection locked with the context; parameters (name to value, may
		/// be null) are added to the command; action reads the rows.
		/// </summary>
		public static void ExecuteReader(IDataConnectionSupport connectionSupport, string query, LockConnectionContext context, IDictionary parameters, ReaderReadDelegate action)
		{
			IDbConnectionExtension connection = connectionSupport.LockConnection(context);
			try
			{
				using (IDbCommand command = connection.CreateCommand())
				{
					command.CommandText = query;
					AddParameters(command, parameters);
					using (IDataReader reader = command.ExecuteReader())
					{
						action?.Invoke(reader);
					}
				}
			}
			finally
			{
				connectionSupport.UnlockConnection(connection);
			}
		}

		/// <summary>
		/// Runs the query in the given database (the connection's when null).
		/// </summary>
		public static void ExecuteReader(IDataConnectionSupport connectionSupport, string query, IDictionary parameters, ReaderReadDelegate action, string database)
		{
			ExecuteReader(connectionSupport, query, new LockConnectionContext().SetDatabase(database, connectionSupport), parameters, action);
		}

		/// <summary>
		/// Runs the query on the command (its Connection set by the caller) and returns the
		/// provider's reader; the caller closes it.
		/// </summary>
		public static IDataReader ExecuteReader(IDbCommandExtension command, string query)
		{
			command.CommandText = query;
			return command.ExecuteReader();
		}

		/// <summary>
		/// As ExecuteReader(command, query); the server information is the server the command runs
		/// on.
		/// </summary>
		public static IDataReader ExecuteReader(IDbCommandExtension command, string query, IServerInformation serverInformation)
		{
			return ExecuteReader(command, query);
		}

		/// <summary>
		/// Runs the command's text on the connection (opened if closed; the command is attached to
		/// it when it has none); action reads the rows.
		/// </summary>
		public static void ExecuteReader(IDbConnectionExtension connection, IDbCommand command, ReaderReadDelegate action)
		{
			if (command.Connection == null)
			{
				command.Connection = connection;
			}
			if (connection.State != ConnectionState.Open)
			{
				connection.Open();
			}
			using (IDataReader reader = command.ExecuteReader())
			{
				action?.Invoke(reader);
			}
		}

		/// <summary>
		/// Runs the query on the command and returns the row count.
		/// </summary>
		public static int ExecuteNonQuery(IDbCommand command, string query)
		{
			command.CommandText = query;
			return command.ExecuteNonQuery();
		}

		/// <summary>
		/// Runs the query in the given database (the connection's when null) and returns the first
		/// column of the first row, or null.
		/// </summary>
		public static object ExecuteScalar(IDataConnectionSupport connectionSupport, string query, string database)
		{
			return ExecuteScalar(connectionSupport, query, new LockConnectionContext().SetDatabase(database, connectionSupport));
		}

		/// <summary>
		/// Runs the query under READ UNCOMMITTED in the connection's database.
		/// </summary>
		public static void ExecuteUncommitedReader(IDataConnectionSupport connectionSupport, string query, ReaderReadDelegate action)
		{
			ExecuteUncommitedReader(connectionSupport, query, action, null);
		}

		/// <summary>
		/// Runs the query under READ UNCOMMITTED in the given database (the connection's when null).
		/// </summary>
		public static void ExecuteUncommitedReader(IDataConnectionSupport connectionSupport, string query, ReaderReadDelegate action, string database)
		{
			ExecuteReader(connectionSupport, query, CreateUncommitedContext(connectionSupport, database), null, action);
		}

		/// <summary>
		/// Runs the query under READ UNCOMMITTED in the given database (the connection's when null)
		/// and returns the first column of the first row, or null.
		/// </summary>
		public static object ExecuteUncommitedScalar(IDataConnectionSupport connectionSupport, string query, string database)
		{
			return ExecuteScalar(connectionSupport, query, CreateUncommitedContext(connectionSupport, database));
		}

		private static object ExecuteScalar(IDataConnectionSupport connectionSupport, string query, LockConnectionContext context)
		{
			IDbConnectionExtension connection = connectionSupport.LockConnection(context);
			try
			{
				using (IDbCommand command = connection.CreateCommand())
				{
					command.CommandText = query;
					return command.ExecuteScalar();
				}
			}
			finally
			{
				connectionSupport.UnlockConnection(connection);
			}
		}

		private static LockConnectionContext CreateUncommitedContext(IDataConnectionSupport connectionSupport, string database)
		{
			return new LockConnectionContext().SetDatabase(database, connectionSupport).AddLocker(ReadUncommitedConnectionLocker.Name);
		}

		private static void AddParameters(IDbCommand command, IDictionary parameters)
		{
			if (parameters == null)
			{
				return;
			}
			foreach (DictionaryEntry entry in parameters)
			{
				IDbDataParameter parameter = command.CreateParameter();
				parameter.ParameterName = Convert.ToString(entry.Key, System.Globalization.CultureInfo.InvariantCulture);
				parameter.Value = entry.Value ?? DBNull.Value;
				command.Parameters.Add(parameter);
			}
		}
	}
}
