using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace Devart.SytaTor
{
	/// <summary>
	/// Comparisons of a connection with a saved connection model.
	/// </summary>
	public static class DataConnectionSupportExtensions
	{
		private static readonly string[] LoginKeys = { "data source", "user id", "integrated security", "initial catalog" };

		/// <summary>
		/// Whether the connection is open and free for a command.
		/// </summary>
		public static bool ConnectionIsReady(this IDataConnectionSupport connection)
		{
			return connection != null && connection.IsOpen && !connection.IsBusy;
		}

		/// <summary>
		/// Whether the connection logs in as the model does: the same server, user, integrated
		/// security and database (names ignoring case), leaving out the keys given.
		/// </summary>
		public static bool LoginEquivalentTo(this IDataConnectionSupport connection, IDataConnectionModel model, IEnumerable<string> ignoredKeys)
		{
			if (connection == null || model == null)
			{
				return false;
			}
			DbConnectionStringBuilder left = new DbConnectionStringBuilder { ConnectionString = connection.ConnectionString ?? string.Empty };
			DbConnectionStringBuilder right = new DbConnectionStringBuilder { ConnectionString = model.ConnectionString ?? string.Empty };
			HashSet<string> ignored = new HashSet<string>(ignoredKeys ?? Enumerable.Empty<string>(), StringComparer.OrdinalIgnoreCase);
			foreach (string key in LoginKeys.Where(k => !ignored.Contains(k)))
			{
				object leftValue;
				object rightValue;
				left.TryGetValue(key, out leftValue);
				right.TryGetValue(key, out rightValue);
				if (!string.Equals(Convert.ToString(leftValue), Convert.ToString(rightValue), StringComparison.OrdinalIgnoreCase))
				{
					return false;
				}
			}
			return true;
		}
	}
}
