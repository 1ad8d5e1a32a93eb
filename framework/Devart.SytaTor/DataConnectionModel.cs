/*
 * Holds a provider id, a connection string (null becomes empty) and an optional name.
 * TryGetParameter parses the string again on every call.
 */
using System;
using System.Data.Common;

namespace Devart.SytaTor
{
	/// <summary>
	/// A connection model built from a connection string.
	/// </summary>
	public class DataConnectionModel : IDataConnectionModel
	{
		public DataConnectionModel(Guid provider, string connectionString)
			: this(provider, connectionString, null)
		{
		}

		public DataConnectionModel(Guid provider, string connectionString, string name)
		{
			Provider = provider;
			ConnectionString = connectionString ?? string.Empty;
			Name = name;
		}

		public string Name { get; set; }

		public Guid Provider { get; }

		public string ConnectionString { get; }

		public bool TryGetParameter(string name, out string value)
		{
			// DbConnectionStringBuilder matches keys case-insensitively, and it throws
			// ArgumentException for a malformed connection string.
			var builder = new DbConnectionStringBuilder { ConnectionString = ConnectionString };
			if (builder.TryGetValue(name, out object raw))
			{
				// A value that is not a string is returned as null, but the method still returns
				// true because the key exists.
				value = raw as string;
				return true;
			}
			value = null;
			return false;
		}
	}
}
