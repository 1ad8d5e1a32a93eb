/*
 * Reads one SQL Server database into SchemaObjects through six catalog queries run in a fixed
 * order. The objects query comes first and fills a dictionary keyed by object_id; every later
 * query finds its table or object through that dictionary, so rows for ids it does not hold add
 * nothing to the result. Columns, keys, foreign keys and CHECK constraints are gathered as text
 * lines per table id and, at the end, joined into each table's CREATE TABLE text, while module
 * objects keep the definition read from sys.sql_modules.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using Devart.SytaTor.Utils;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// A SQL Server database as a comparison side: it reads the user objects (sys.objects), their
	/// module text (sys.sql_modules), the columns and keys of the tables (sys.columns,
	/// sys.key_constraints, sys.foreign_keys, sys.check_constraints) and the dependencies
	/// (sys.sql_expression_dependencies, sys.foreign_keys) into SchemaObjects with their DDL (a
	/// table's: its columns, then its PRIMARY KEY/UNIQUE keys, foreign keys and CHECK constraints,
	/// one a line); a table also gets its columns, the names of its primary key columns, its foreign
	/// keys (name and definition) and the names of its CHECK constraints.
	/// </summary>
	public class SqlDatabaseMetadataProvider : DatabaseMetadataProvider, ISchemaObjectSource
	{
		/// <summary>
		/// Tables have no sys.sql_modules row, so the LEFT JOIN leaves their definition null until
		/// the CREATE TABLE text is built at the end.
		/// </summary>
		internal const string ObjectsQuery = "SELECT o.object_id, s.name AS schema_name, o.name, o.type, m.definition FROM sys.objects o JOIN sys.schemas s ON s.schema_id = o.schema_id LEFT JOIN sys.sql_modules m ON m.object_id = o.object_id WHERE o.is_ms_shipped = 0 AND o.type IN ('U', 'V', 'P', 'FN', 'IF', 'TF', 'TR') ORDER BY s.name, o.name";
		/// <summary>
		/// Rows are ordered by column_id so the lines keep the table's column order.
		/// </summary>
		internal const string ColumnsQuery = "SELECT c.object_id, c.name, t.name AS type_name, c.max_length, c.precision, c.scale, c.is_nullable, c.is_identity, c.is_computed, c.is_rowguidcol FROM sys.columns c JOIN sys.types t ON t.user_type_id = c.user_type_id JOIN sys.objects o ON o.object_id = c.object_id WHERE o.type = 'U' AND o.is_ms_shipped = 0 ORDER BY c.object_id, c.column_id";
		/// <summary>
		/// There is one row per key column, ordered by table, key name and key_ordinal; the
		/// grouping in GetObjects needs all rows of a key to be consecutive.
		/// </summary>
		internal const string KeysQuery = "SELECT k.parent_object_id, k.name, k.type, c.name AS column_name FROM sys.key_constraints k JOIN sys.index_columns ic ON ic.object_id = k.parent_object_id AND ic.index_id = k.unique_index_id JOIN sys.columns c ON c.object_id = ic.object_id AND c.column_id = ic.column_id ORDER BY k.parent_object_id, k.name, ic.key_ordinal";
		/// <summary>
		/// Builds the constraint text on the server. STUFF removes the leading ', ' of each column
		/// list, and ON DELETE and ON UPDATE are added only for a non-zero action, with underscores
		/// turned into spaces, e.g. FOREIGN KEY ([CustomerId]) REFERENCES [dbo].[Customers] ([Id])
		/// ON DELETE SET NULL.
		/// </summary>
		internal const string ForeignKeysQuery = "SELECT f.parent_object_id, f.name, 'FOREIGN KEY (' + STUFF((SELECT ', ' + QUOTENAME(c.name) FROM sys.foreign_key_columns k JOIN sys.columns c ON c.object_id = k.parent_object_id AND c.column_id = k.parent_column_id WHERE k.constraint_object_id = f.object_id ORDER BY k.constraint_column_id FOR XML PATH(''), TYPE).value('.', 'nvarchar(max)'), 1, 2, '') + ') REFERENCES ' + QUOTENAME(OBJECT_SCHEMA_NAME(f.referenced_object_id)) + '.' + QUOTENAME(OBJECT_NAME(f.referenced_object_id)) + ' (' + STUFF((SELECT ', ' + QUOTENAME(c.name) FROM sys.foreign_key_columns k JOIN sys.columns c ON c.object_id = k.referenced_object_id AND c.column_id = k.referenced_column_id WHERE k.constraint_object_id = f.object_id ORDER BY k.constraint_column_id FOR XML PATH(''), TYPE).value('.', 'nvarchar(max)'), 1, 2, '') + ')' + CASE f.delete_referential_action WHEN 0 THEN '' ELSE ' ON DELETE ' + REPLACE(f.delete_referential_action_desc, '_', ' ') END + CASE f.update_referential_action WHEN 0 THEN '' ELSE ' ON UPDATE ' + REPLACE(f.update_referential_action_desc, '_', ' ') END + CASE f.is_not_for_replication WHEN 1 THEN ' NOT FOR REPLICATION' ELSE '' END AS definition FROM sys.foreign_keys f ORDER BY f.parent_object_id, f.name";
		internal const string CheckConstraintsQuery = "SELECT c.parent_object_id, c.name, c.definition FROM sys.check_constraints c ORDER BY c.parent_object_id, c.name";
		/// <summary>
		/// Combines expression dependencies that have a resolved target with foreign keys that are
		/// not self-references; UNION drops duplicate pairs.
		/// </summary>
		internal const string DependenciesQuery = "SELECT d.referencing_id, d.referenced_id FROM sys.sql_expression_dependencies d WHERE d.referenced_id IS NOT NULL UNION SELECT f.parent_object_id, f.referenced_object_id FROM sys.foreign_keys f WHERE f.parent_object_id <> f.referenced_object_id";

		public SqlDatabaseMetadataProvider(string schemaName, IDataConnectionSupport connectionSupport)
			: base(connectionSupport)
		{
			// A null or empty name leaves SchemaName as the base constructor set it.
			if (!string.IsNullOrEmpty(schemaName))
			{
				SchemaName = schemaName;
			}
		}

		/// <param name="dataSource">The server the database is read on (for a backup read through
		/// its own connection).</param>
		public SqlDatabaseMetadataProvider(string schemaName, IDataConnectionSupport connectionSupport, object dataSource)
			: this(schemaName, connectionSupport)
		{
			DataSource = dataSource;
		}

		/// <summary>
		/// The server a backup is read on; null for a live database.
		/// </summary>
		public object DataSource { get; private set; }

		public IList<SchemaObject> GetObjects()
		{
			// The connection is opened if needed and is left open afterwards.
			if (!ConnectionSupport.IsOpen)
			{
				ConnectionSupport.Open();
			}
			// SchemaName serves as the database name: it names the SqlDatabase that each object
			// points to and is passed to every query.
			string database = SchemaName;
			DbObjects.SqlServer.SqlDatabase databaseObject = new DbObjects.SqlServer.SqlDatabase(null, database, ConnectionSupport, null);
			Dictionary<int, SchemaObject> objects = new Dictionary<int, SchemaObject>();
			List<SchemaObject> list = new List<SchemaObject>();
			QueryHelper.ExecuteReader(ConnectionSupport, ObjectsQuery, null, reader =>
			{
				while (reader.Read())
				{
					// For a type code that FromTypeCode does not map, it returns null and the row
					// is skipped.
					string objectType = SchemaObjectTypes.FromTypeCode(GetString(reader, 3));
					if (objectType == null)
					{
						continue;
					}
					// Tables become SqlTable so that the later queries can attach their columns,
					// keys and constraints.
					SchemaObject schemaObject = objectType == SchemaObjectTypes.Table
						? new DbObjects.SqlServer.SqlTable(GetString(reader, 1), GetString(reader, 2), GetString(reader, 4), ConnectionSupport)
						: new SchemaObject(objectType, GetString(reader, 1), GetString(reader, 2), GetString(reader, 4), ConnectionSupport);
					schemaObject.ObjectId = Convert.ToInt32(reader.GetValue(0), CultureInfo.InvariantCulture);
					schemaObject.Database = databaseObject;
					objects[schemaObject.ObjectId] = schemaObject;
					list.Add(schemaObject);
				}
			}, database);
			Dictionary<int, List<string>> columns = new Dictionary<int, List<string>>();
			QueryHelper.ExecuteReader(ConnectionSupport, ColumnsQuery, null, reader =>
			{
				while (reader.Read())
				{
					// Column lines are gathered for every id returned, but only ids of tables in
					// the dictionary get SqlColumn objects and, later, DDL.
					int id = Convert.ToInt32(reader.GetValue(0), CultureInfo.InvariantCulture);
					List<string> tableColumns;
					if (!columns.TryGetValue(id, out tableColumns))
					{
						columns[id] = tableColumns = new List<string>();
					}
					tableColumns.Add(GetColumnText(reader));
					SchemaObject table;
					if (objects.TryGetValue(id, out table) && table is DbObjects.SqlServer.SqlTable)
					{
						((DbObjects.SqlServer.SqlTable)table).Columns.Add(GetColumn(table, reader));
					}
				}
			}, database);
			Dictionary<int, List<string>> keys = new Dictionary<int, List<string>>();
			QueryHelper.ExecuteReader(ConnectionSupport, KeysQuery, null, reader =>
			{
				// The rows of one key are consecutive. A change of name or table closes the
				// previous key through AddKey and starts a new column list; the first time this
				// does nothing, since lastKey is null. With rows (5, PK_Orders, PK, Id), (5,
				// PK_Orders, PK, Line) and (5, UQ_Code, UQ, Code), table 5 gets a PRIMARY KEY line
				// over Id and Line and a UNIQUE line over Code.
				string lastKey = null;
				StringBuilder keyColumns = null;
				int lastTable = 0;
				string lastType = null;
				while (reader.Read())
				{
					int table = Convert.ToInt32(reader.GetValue(0), CultureInfo.InvariantCulture);
					string name = GetString(reader, 1);
					if (name != lastKey || table != lastTable)
					{
						AddKey(keys, lastTable, lastKey, lastType, keyColumns);
						lastKey = name;
						lastTable = table;
						lastType = GetString(reader, 2);
						keyColumns = new StringBuilder();
					}
					else
					{
						keyColumns.Append(", ");
					}
					keyColumns.Append(SchemaObject.Quote(GetString(reader, 3)));
					SchemaObject keyTable;
					// sys.key_constraints.type is char(2), so it is trimmed and upper-cased before
					// the test. Primary key column names go into PrimaryKeyColumns unquoted, in
					// key_ordinal order.
					if ((lastType ?? string.Empty).Trim().ToUpperInvariant() == "PK" && objects.TryGetValue(table, out keyTable) && keyTable is DbObjects.SqlServer.SqlTable)
					{
						((DbObjects.SqlServer.SqlTable)keyTable).PrimaryKeyColumns.Add(GetString(reader, 3));
					}
				}
				// This closes the last key; with no rows, lastKey is still null and nothing is
				// added.
				AddKey(keys, lastTable, lastKey, lastType, keyColumns);
			}, database);
			// The foreign keys, then the CHECK constraints: each a line of its table and, by name, in
			// the table's list of them (a foreign key with its definition).
			foreach (bool checks in new[] { false, true })
			{
				// Running the foreign keys before the CHECK constraints puts their lines in that
				// order, after the key lines, in the CREATE TABLE text.
				QueryHelper.ExecuteReader(ConnectionSupport, checks ? CheckConstraintsQuery : ForeignKeysQuery, null, reader =>
				{
					while (reader.Read())
					{
						SchemaObject table;
						int id = Convert.ToInt32(reader.GetValue(0), CultureInfo.InvariantCulture);
						string name = GetString(reader, 1);
						string definition = GetString(reader, 2);
						if (objects.TryGetValue(id, out table) && table is DbObjects.SqlServer.SqlTable)
						{
							if (checks)
							{
								((DbObjects.SqlServer.SqlTable)table).CheckConstraints.Add(name);
							}
							else
							{
								((DbObjects.SqlServer.SqlTable)table).ForeignKeys.Add(new KeyValuePair<string, string>(name, definition));
							}
						}
						// The stored CHECK definition is only the expression, so CHECK is
						// prefixed: ([Qty]>(0)) becomes CHECK ([Qty]>(0)). The line is added even
						// when the id is not a table read above; in the end, only table ids are
						// used.
						AddConstraint(keys, id, name, checks ? "CHECK " + definition : definition);
					}
				}, database);
			}
			QueryHelper.ExecuteReader(ConnectionSupport, DependenciesQuery, null, reader =>
			{
				while (reader.Read())
				{
					SchemaObject referencing;
					SchemaObject referenced;
					// Both ends must be objects read above, and the referenced FullName is added
					// only once per referencing object.
					if (objects.TryGetValue(Convert.ToInt32(reader.GetValue(0), CultureInfo.InvariantCulture), out referencing)
						&& objects.TryGetValue(Convert.ToInt32(reader.GetValue(1), CultureInfo.InvariantCulture), out referenced)
						&& !referencing.Dependencies.Contains(referenced.FullName))
					{
						referencing.Dependencies.Add(referenced.FullName);
					}
				}
			}, database);
			foreach (KeyValuePair<int, SchemaObject> pair in objects)
			{
				if (pair.Value.ObjectType != SchemaObjectTypes.Table)
				{
					continue;
				}
				List<string> lines;
				List<string> tableKeys;
				// The column lines are copied, so appending the constraint lines leaves the
				// columns dictionary unchanged.
				lines = columns.TryGetValue(pair.Key, out lines) ? new List<string>(lines) : new List<string>();
				if (keys.TryGetValue(pair.Key, out tableKeys))
				{
					lines.AddRange(tableKeys);
				}
				// Lines are joined with a comma, CR LF and two spaces, so a table with columns Id
				// and Name and a primary key gets three indented lines between 'CREATE TABLE
				// <name> (' and ')'.
				pair.Value.Ddl = "CREATE TABLE " + pair.Value.QuotedName + " (\r\n  " + string.Join(",\r\n  ", lines) + "\r\n)";
			}
			return list;
		}

		private static void AddKey(Dictionary<int, List<string>> keys, int table, string name, string type, StringBuilder keyColumns)
		{
			// A null name means no key has started yet, so nothing is added.
			if (name == null)
			{
				return;
			}
			// PK gives PRIMARY KEY; any other type, which is UQ in practice, gives UNIQUE.
			string kind = (type ?? string.Empty).Trim().ToUpperInvariant() == "PK" ? "PRIMARY KEY" : "UNIQUE";
			AddConstraint(keys, table, name, kind + " (" + keyColumns + ")");
		}

		/// <summary>
		/// Adds the line of the table's constraint (CONSTRAINT [name] definition) to its lines.
		/// </summary>
		private static void AddConstraint(Dictionary<int, List<string>> keys, int table, string name, string definition)
		{
			List<string> tableKeys;
			if (!keys.TryGetValue(table, out tableKeys))
			{
				keys[table] = tableKeys = new List<string>();
			}
			tableKeys.Add("CONSTRAINT " + SchemaObject.Quote(name) + " " + definition);
		}

		/// <summary>
		/// The column of the table that the row of ColumnsQuery describes.
		/// </summary>
		private static DbObjects.SqlServer.SqlColumn GetColumn(SchemaObject table, IDataReader reader)
		{
			string typeName = GetString(reader, 2);
			int maxLength = ToInt(reader.GetValue(3));
			// sys.columns.max_length counts bytes, so nchar and nvarchar lengths are halved:
			// nvarchar(50) has max_length 100 and gets 50. Max types report -1, which is kept as
			// -1.
			int length = maxLength > 0 && (typeName == "nchar" || typeName == "nvarchar") ? maxLength / 2 : maxLength;
			return new DbObjects.SqlServer.SqlColumn(table, GetString(reader, 1), new SqlServer.SqlColumnType(typeName, length))
			{
				Precision = ToInt(reader.GetValue(4)),
				IsIdentity = ToBool(reader.GetValue(7)),
				IsComputed = ToBool(reader.GetValue(8)),
				IsRowGuidCol = ToBool(reader.GetValue(9))
			};
		}

		private static string GetColumnText(IDataReader reader)
		{
			string typeName = GetString(reader, 2);
			int maxLength = ToInt(reader.GetValue(3));
			int precision = ToInt(reader.GetValue(4));
			int scale = ToInt(reader.GetValue(5));
			StringBuilder text = new StringBuilder(SchemaObject.Quote(GetString(reader, 1))).Append(' ').Append(typeName);
			// Only character, binary and decimal types get a size. A length of -1 prints as max,
			// n-types print half of max_length, decimal and numeric print precision and scale as
			// in decimal(18, 2), and every other type prints bare.
			switch (typeName.ToLowerInvariant())
			{
				case "varchar":
				case "char":
				case "varbinary":
				case "binary":
					text.Append('(').Append(maxLength < 0 ? "max" : maxLength.ToString(CultureInfo.InvariantCulture)).Append(')');
					break;
				case "nvarchar":
				case "nchar":
					text.Append('(').Append(maxLength < 0 ? "max" : (maxLength / 2).ToString(CultureInfo.InvariantCulture)).Append(')');
					break;
				case "decimal":
				case "numeric":
					text.Append('(').Append(precision.ToString(CultureInfo.InvariantCulture)).Append(", ").Append(scale.ToString(CultureInfo.InvariantCulture)).Append(')');
					break;
			}
			if (ToBool(reader.GetValue(7)))
			{
				text.Append(" IDENTITY");
			}
			// is_nullable decides between NULL and NOT NULL, which come after any IDENTITY.
			text.Append(ToBool(reader.GetValue(6)) ? " NULL" : " NOT NULL");
			return text.ToString();
		}

		private static string GetString(IDataReader reader, int index)
		{
			// NULL reads as null; other values become invariant-culture strings.
			return reader.IsDBNull(index) ? null : Convert.ToString(reader.GetValue(index), CultureInfo.InvariantCulture);
		}

		private static int ToInt(object value)
		{
			return value == null || value is DBNull ? 0 : Convert.ToInt32(value, CultureInfo.InvariantCulture);
		}

		private static bool ToBool(object value)
		{
			if (value == null || value is DBNull)
			{
				return false;
			}
			// A bit column arrives as bool. Otherwise the text '1' or 'true', in any case, counts
			// as true, so a numeric 1 is true and NULL is false.
			if (value is bool)
			{
				return (bool)value;
			}
			string text = Convert.ToString(value, CultureInfo.InvariantCulture);
			return text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase);
		}
	}
}
