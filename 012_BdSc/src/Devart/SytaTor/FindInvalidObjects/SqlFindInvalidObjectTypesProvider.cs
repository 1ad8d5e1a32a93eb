using System;
using System.Collections.Generic;
using System.Data.Common;

using Devart.SytaTor.Common.SqlServer;
using Devart.SytaTor.FindInvalidObjects.Interfaces;
using Devart.Shell;

namespace Devart.SytaTor.FindInvalidObjects
{
	/// <summary>
	/// Implements the base SQL Server functionality for populating lists, used to perform the Find Invalid Objects operation.
	/// </summary>
	public class SqlFindInvalidObjectTypesProvider : IFindInvalidObjectConnectionProvider
	{
		/// <summary>
		/// Gets the collection containing names of the databases, existing in the database server specified by
		/// the provided connection.
		/// </summary>
		public IEnumerable<string> GetDatabases(IDataConnectionSupport connection)
		{
			if (connection == null)
				return null;
			if (!connection.IsOpen)
			{
				try
				{
					connection.Open();
				}
				catch (OperationCanceledException)
				{
					// A cancelled open yields an empty list rather than null; null is returned
					// only when there is no connection.
					return new List<string>(0);
				}
				catch (DbException e)
				{
					// Database errors are reported here and then swallowed, so callers always get
					// an empty list instead of an exception.
					ServiceManager.HandleException(this, e);
					return new List<string>(0);
				}
			}
			var cache = ServiceManager.GetContainer(connection.Provider).Resolve<IDbObjectCache>();
			// The reset runs before the read so the list reflects the server now, not names cached
			// from an earlier call.
			cache.ResetDatabaseNamesCache(connection);
			var databases = cache.GetDatabaseNames(connection);
			var dbNames = new List<string>(10);

			foreach (var db in databases)
			{
				// Blank or whitespace-only names are dropped from the result.
				if (!string.IsNullOrWhiteSpace(db))
					dbNames.Add(db);
			}
			return dbNames;
		}

		/// <summary>
		/// Gets the collection containing names of all object types, supported by the Find Invalid Objects operation.
		/// </summary>
		public IEnumerable<string> GetObjectTypes()
		{
			return BdSc.ObjectTypeLiterals.GetFullTypeNames();
		}
	}
}
