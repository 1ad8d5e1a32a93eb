/*
 * Lists the permission targets of one database as schema entries followed by schema objects.
 * Objects reads the catalog on first use through ReadObjects and caches the list. Setting the
 * "Database" property drops the cache, so the next read queries again. The property store holds
 * whatever is set. ExpandPath always returns null and IsRefreshing is always false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Devart.Shell;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.Utils;

namespace Devart.SytaTor.Security
{
	/// <summary>
	/// The objects of a database that permissions can be granted on (its schemas and the
	/// tables, views, procedures and functions of them), read once from the catalog; the
	/// property "Database" names the database.
	/// </summary>
	internal class DbObjectListHierarchy : IHierarchy, IPropertyContainer
	{
		/// <summary>
		/// Keeps only objects not shipped with the server: tables, views, procedures and the three
		/// function kinds. Sorting by schema, then name, keeps each schema's objects together.
		/// </summary>
		public const string ObjectsQuery = "SELECT s.name AS schema_name, o.name, o.type\r\nFROM sys.objects o\r\n  JOIN sys.schemas s ON s.schema_id = o.schema_id\r\nWHERE o.type IN ('U', 'V', 'P', 'FN', 'IF', 'TF') AND o.is_ms_shipped = 0\r\nORDER BY s.name, o.name";

		/// <summary>
		/// Keys are ordinal, so only the exact spelling "Database" resets the cached list.
		/// </summary>
		private readonly Dictionary<string, object> properties = new Dictionary<string, object>(StringComparer.Ordinal);
		private readonly IIocContainer container;
		private readonly IDataConnectionSupport connectionSupport;
		private List<DbObject> objects;

		public DbObjectListHierarchy(IIocContainer container, IDataConnectionSupport connectionSupport)
		{
			this.container = container;
			this.connectionSupport = connectionSupport;
		}

		public bool IsRefreshing => false;

		public object GetProperty(string propertyId, params object[] args)
		{
			object value;
			// An id that was never set gives null; args are not used.
			return properties.TryGetValue(propertyId, out value) ? value : null;
		}

		public bool IsPropertySupported(string propertyId)
		{
			return properties.ContainsKey(propertyId);
		}

		public void SetProperty(string propertyId, object value)
		{
			properties[propertyId] = value;
			if (propertyId == "Database")
			{
				// The cache is cleared even when the same name is set again, which forces a fresh
				// catalog read.
				objects = null;
			}
		}

		/// <summary>
		/// The schemas, then the schema objects, of the database.
		/// </summary>
		public IList<DbObject> Objects
		{
			get
			{
				if (objects == null)
				{
					objects = ReadObjects();
				}
				return objects;
			}
		}

		public INode ExpandPath(string path, bool selectNode, bool expandLast, bool createChildren)
		{
			return null;
		}

		private List<DbObject> ReadObjects()
		{
			List<DbObject> list = new List<DbObject>();
			// Null when the property was never set or holds a non-string; the query then runs with
			// a null database argument.
			string database = GetProperty("Database") as string;
			if (connectionSupport == null)
			{
				// Objects caches this empty list as well, until "Database" is set again.
				return list;
			}
			// Case-insensitive, so schema names that differ only in case produce a single schema
			// entry.
			HashSet<string> schemas = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			List<DbObject> schemaObjects = new List<DbObject>();
			QueryHelper.ExecuteReader(connectionSupport, ObjectsQuery, null, delegate(IDataReader reader)
			{
				while (reader.Read())
				{
					string schema = reader.GetString(reader.GetOrdinal("schema_name"));
					schemas.Add(schema);
					// The catalog's type codes are padded to two characters, so "U " is trimmed to
					// "U" before mapping.
					schemaObjects.Add(new SchemaObject(container, reader.GetString(reader.GetOrdinal("name")), schema, GetObjectType(reader.GetString(reader.GetOrdinal("type")).Trim()), connectionSupport, connectionSupport.ServerInformation));
				}
			}, database);
			// Schema entries carry no parent schema and the type "Schema", and they are sorted by
			// name ignoring case.
			list.AddRange(schemas.OrderBy(s => s, StringComparer.OrdinalIgnoreCase).Select(s => (DbObject)new SchemaObject(container, s, null, "Schema", connectionSupport, connectionSupport.ServerInformation)));
			list.AddRange(schemaObjects);
			return list;
		}

		private static string GetObjectType(string type)
		{
			switch (type)
			{
				case "U":
					return "Table";
				case "V":
					return "View";
				case "P":
					return "Procedure";
				// Any code other than U, V and P maps to Function, which covers FN, IF and TF.
				default:
					return "Function";
			}
		}
	}
}
