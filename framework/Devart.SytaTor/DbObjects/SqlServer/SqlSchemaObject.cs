/*
 * Wraps one model of a schema-level object as a DbObject and turns that model into script text.
 * For tables, GetCreateScript builds a CREATE TABLE from the column and key members. For other
 * kinds it asks GetDefinition, which tries the model's cached text, a model property, row values
 * and finally a query on the connection, and keeps the first text found. The same script also
 * serves as the alter text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Devart.Shell;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Utils;

namespace Devart.SytaTor.DbObjects.SqlServer
{
	/// <summary>
	/// An object of a schema of SQL Server (table, view, procedure, ...) built from its model:
	/// the kind is the model's, the owner its schema. Its script is made from the model (a
	/// table from its columns and keys; a module from the definition read with it, else from
	/// OBJECT_DEFINITION on its connection).
	/// </summary>
	public class SqlSchemaObject : DbObject
	{
		/// <summary>
		/// The definition of a module whose model has none.
		/// </summary>
		public const string DefinitionQuery = "SELECT OBJECT_DEFINITION(OBJECT_ID(@name)) AS definition";

		/// <summary>
		/// The property of a view model that holds its CREATE VIEW text.
		/// </summary>
		public const byte DefinitionProperty = 5;

		private readonly string objectType;
		private string definition;

		/// <summary>
		/// The owner is the parent model's name, or null for a model without a parent.
		/// </summary>
		public SqlSchemaObject(IIocContainer container, IDbObjectModel model, IDataConnectionSupport connectionSupport, IServerInformation serverInformation)
			: base(container, model.Name, model.Parent != null ? model.Parent.Name : null, connectionSupport, serverInformation)
		{
			Model = model;
			objectType = model.ObjectType.Name;
			IsSystem = model.IsSystem;
		}

		public override string ObjectType => objectType;

		/// <summary>
		/// The model the object was built from.
		/// </summary>
		public IDbObjectModel Model { get; private set; }

		/// <summary>
		/// The CREATE script of the object (empty when there is none).
		/// </summary>
		public string GetCreateScript()
		{
			if (Model.ObjectType == DbObjectType.Table)
			{
				return GetTableScript();
			}
			// A missing definition gives an empty string, never null.
			return GetDefinition() ?? string.Empty;
		}

		public override string GetAlterText(IDbObject original)
		{
			// The original is ignored, so the alter text is always the full create script.
			return GetCreateScript();
		}

		private string GetDefinition()
		{
			// Only a text that was found is cached. While nothing is found, every call repeats the
			// whole search, including the query.
			if (definition != null)
			{
				return definition;
			}
			SourceObjectModel source = Model as SourceObjectModel;
			SqlObjectModel row = Model as SqlObjectModel;
			definition = source != null ? source.GetCachedString(SourceObjectModel.DefinitionSlot) : null;
			if (definition == null && Model.Properties.Contains(DefinitionProperty))
			{
				definition = Model.Properties.GetProperty<string>(DefinitionProperty, null);
			}
			if (definition == null && row != null)
			{
				// The first of these row columns that yields text wins, tried in this order.
				definition = row.GetText("definition") ?? row.GetText("routine_definition") ?? row.GetText("trigger_definition") ?? row.GetText("bound_object_expression");
			}
			// The query runs only for procedures, functions, views and triggers, and only when
			// connection support is present.
			if (definition == null && ConnectionSupport != null && (Model.ObjectType == DbObjectType.Procedure || Model.ObjectType == DbObjectType.Function || Model.ObjectType == DbObjectType.View || Model.ObjectType == DbObjectType.Trigger))
			{
				definition = ReadDefinition();
			}
			return definition;
		}

		private string ReadDefinition()
		{
			string text = null;
			// FullName is passed as @name, and the database name, when there is a database, is
			// handed to the call along with the query.
			string database = Database != null ? Database.Name : null;
			QueryHelper.ExecuteReader(ConnectionSupport, DefinitionQuery, new Dictionary<string, object> { { "@name", FullName } }, reader =>
			{
				// Only the first row is read; a database NULL leaves the result null.
				if (reader.Read() && !reader.IsDBNull(0))
				{
					text = Convert.ToString(reader.GetValue(0), CultureInfo.InvariantCulture);
				}
			}, database);
			return text;
		}

		private string GetTableScript()
		{
			List<string> lines = new List<string>();
			List<string> primaryKey = new List<string>();
			foreach (IDbObjectModel column in Model.Members.GetMembersOfType(DbObjectType.Column))
			{
				SqlObjectModel row = column as SqlObjectModel;
				lines.Add(GetColumnText(column.Name, row));
				// Columns flagged is_primary_key are collected for a table-level key, which is
				// written only when the model has no key members.
				if (row != null && IsTrue(row.Values, "is_primary_key"))
				{
					primaryKey.Add(Quote(column.Name));
				}
			}
			List<IDbObjectModel> keys = Model.Members.GetMembersOfType(DbObjectType.UniqueKey).ToList();
			foreach (IDbObjectModel key in keys)
			{
				SqlObjectModel row = key as SqlObjectModel;
				string type = row != null ? row.GetText("type") : null;
				IEnumerable<string> columns = key.Members.GetMembersOfType(DbObjectType.Column).Select(c => Quote(c.Name));
				// A key whose type reads UQ in any case gives UNIQUE; any other type, null
				// included, gives PRIMARY KEY. For example, key PK_T over Id gives CONSTRAINT
				// [PK_T] PRIMARY KEY ([Id]).
				lines.Add("CONSTRAINT " + Quote(key.Name) + (string.Equals(type, "UQ", StringComparison.OrdinalIgnoreCase) ? " UNIQUE (" : " PRIMARY KEY (") + string.Join(", ", columns) + ")");
			}
			if (keys.Count == 0 && primaryKey.Count > 0)
			{
				lines.Add("PRIMARY KEY (" + string.Join(", ", primaryKey) + ")");
			}
			// Parts are joined one per line. With Id flagged as key and no key members: CREATE
			// TABLE [dbo].[T] ( [Id] int NOT NULL, [Name] nvarchar(50) NULL, PRIMARY KEY ([Id]) ).
			return "CREATE TABLE " + Quote(SchemaName) + "." + Quote(Name) + " (\r\n  " + string.Join(",\r\n  ", lines) + "\r\n)";
		}

		private static string GetColumnText(string name, SqlObjectModel row)
		{
			StringBuilder text = new StringBuilder(Quote(name));
			if (row == null)
			{
				return text.ToString();
			}
			// A computed column is only its name and its AS text; type, identity and nullability
			// are not added.
			if (IsTrue(row.Values, "is_computed") && row.GetText("computed_text") != null)
			{
				return text.Append(" AS ").Append(row.GetText("computed_text")).ToString();
			}
			string type = row.GetText("type_name") ?? "sql_variant";
			text.Append(' ').Append(type);
			int length = ToInt(row.GetText("type_length"));
			switch (type.ToLowerInvariant())
			{
				case "varchar":
				case "char":
				case "varbinary":
				case "binary":
				case "nvarchar":
				case "nchar":
					// The length is used as given, and a negative one prints max: nvarchar with
					// type_length -1 gives nvarchar(max), and varchar with 50 gives varchar(50).
					text.Append('(').Append(length < 0 ? "max" : length.ToString(CultureInfo.InvariantCulture)).Append(')');
					break;
				case "decimal":
				case "numeric":
					// Precision 10 and scale 2 give decimal(10, 2); a missing or unparsable value
					// prints 0.
					text.Append('(').Append(ToInt(row.GetText("type_precision")).ToString(CultureInfo.InvariantCulture)).Append(", ").Append(ToInt(row.GetText("type_scale")).ToString(CultureInfo.InvariantCulture)).Append(')');
					break;
			}
			if (IsTrue(row.Values, "is_identity"))
			{
				text.Append(" IDENTITY");
			}
			// Nullability is always written, and a missing is_nullable value gives NOT NULL.
			text.Append(IsTrue(row.Values, "is_nullable") ? " NULL" : " NOT NULL");
			return text.ToString();
		}

		private static bool IsTrue(IDictionary<string, object> values, string name)
		{
			object value;
			// A missing key or a null value counts as false. A bool is taken as it is; any other
			// value is true only as the text 1 or true, in any case.
			if (!values.TryGetValue(name, out value) || value == null)
			{
				return false;
			}
			if (value is bool)
			{
				return (bool)value;
			}
			string text = Convert.ToString(value, CultureInfo.InvariantCulture);
			return text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase);
		}

		private static int ToInt(string text)
		{
			int value;
			return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
		}

		private static string Quote(string name)
		{
			// A closing bracket is doubled so it stays inside the name: a]b gives [a]]b], and null
			// gives [].
			return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
		}
	}
}
