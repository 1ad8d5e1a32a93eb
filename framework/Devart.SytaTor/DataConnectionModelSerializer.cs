/*
 * Writes a connection model to XML storage as Provider, Name and ConnectionString values, and
 * reads those values back into a DataConnectionModel.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Devart.Shell.Common.ObjectSerializer;

namespace Devart.SytaTor
{
	/// <summary>
	/// Stores a connection model as three values: Provider, Name and ConnectionString (without
	/// the password unless the serialization is full).
	/// </summary>
	public class DataConnectionModelSerializer : IDataConnectionModelSerializer
	{
		public void Serialize(XmlStorageGeneral storage, IDataConnectionModel model, bool fullSerialization)
		{
			string connectionString = model.ConnectionString;
			// Keys are matched case-insensitively, so "pwd=" is removed as well. The builder
			// rewrites the remaining string, which can change its formatting.
			if (!fullSerialization)
			{
				var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
				builder.Remove("Password");
				builder.Remove("PWD");
				connectionString = builder.ConnectionString;
			}
			storage.WriteValue("Provider", model.Provider.ToString());
			storage.WriteValue("Name", model.Name);
			storage.WriteValue("ConnectionString", connectionString);
		}

		public IDataConnectionModel Deserialize(XmlStorageGeneral storage)
		{
			IDictionary<string, string> values = storage.ReadValues();
			string provider;
			string connectionString;
			string name;
			// A missing connection string is the only case that fails outright; the other values
			// have fallbacks.
			if (!values.TryGetValue("ConnectionString", out connectionString))
				throw new FormatException("The connection has no connection string.");
			// A missing or empty Provider falls back to Constants.SqlProviderId, while text that
			// is not a valid Guid makes the Guid constructor throw FormatException.
			Guid providerId = values.TryGetValue("Provider", out provider) && !string.IsNullOrEmpty(provider) ? new Guid(provider) : Constants.SqlProviderId;
			values.TryGetValue("Name", out name);
			// An empty Name is read back as null.
			return new DataConnectionModel(providerId, connectionString, string.IsNullOrEmpty(name) ? null : name);
		}
	}
}
