using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.Documenter;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SqlServer.Builders
{
	/// <summary>
	/// Helpers of the model builders: the SQL script of an object.
	/// </summary>
	internal static class ModelBuilderUtils
	{
		/// <summary>
		/// The property id under which the DMV readers keep an object's definition.
		/// </summary>
		private const byte DefinitionSegment = 5;

		/// <summary>
		/// Adds the object's CREATE script (the "SqlScript" member) when one can be given: a
		/// view's, procedure's or function's definition as the server keeps it; for a table the
		/// CREATE TABLE of its columns; for a schema its CREATE SCHEMA.
		/// </summary>
		public static void AddSqlScriptProperty(IIocContainer container, IDataConnectionSupport connectionSupport, ITextCache cache, IDbObjectModel input, DocModel docModel)
		{
			string script = GetScript(input);
			if (string.IsNullOrEmpty(script))
				return;
			docModel.AddMember(new IncludableProperty("SqlScript", script, PresentationType.Script, true, DocumenterSR.PropertyNameSqlScript));
		}

		private static string GetScript(IDbObjectModel input)
		{
			string definition = input.Properties.GetProperty<string>(DefinitionSegment, null);
			if (!string.IsNullOrEmpty(definition))
				return definition.Trim();
			if (input.Type == DbObjectType.Table)
				return GetTableScript(input);
			if (input.Type == DbObjectType.Schema)
			{
				var schema = (SqlSchemaModel)input;
				return "CREATE SCHEMA " + Quote(schema.Name) + (schema.Owner != null ? " AUTHORIZATION " + Quote(schema.Owner.Name) : string.Empty);
			}
			return null;
		}

		/// <summary>
		/// CREATE TABLE with the table's columns: type, identity, computed expression, collation
		/// and nullability, and the primary key's columns.
		/// </summary>
		private static string GetTableScript(IDbObjectModel table)
		{
			IList<IDbObjectModel> columns = table.Members.GetMembersOfType(DbObjectType.Column);
			var script = new StringBuilder();
			script.Append("CREATE TABLE ").Append(QualifiedName(table)).Append(" (\r\n");
			var lines = new List<string>();
			foreach (ColumnModel column in columns.OfType<ColumnModel>())
			{
				var line = new StringBuilder("  ").Append(Quote(column.Name));
				if (column.IsComputed)
				{
					line.Append(" AS ").Append(column.ComputeExpression);
				}
				else
				{
					line.Append(' ').Append(column.DataType != null ? column.DataType.Name : "sql_variant");
					var sqlColumn = column as SqlColumnModel;
					if (sqlColumn != null && sqlColumn.IsIdentity)
						line.AppendFormat(CultureInfo.InvariantCulture, " IDENTITY ({0}, {1})", sqlColumn.IdentitySeed ?? 1, sqlColumn.IdentityIncrement ?? 1);
					if (!string.IsNullOrEmpty(column.Collation))
						line.Append(" COLLATE ").Append(column.Collation);
					line.Append(column.Nullable ? " NULL" : " NOT NULL");
				}
				lines.Add(line.ToString());
			}
			string[] primary = columns.OfType<ColumnModel>().Where(c => c.IsPrimary).Select(c => Quote(c.Name)).ToArray();
			if (primary.Length > 0)
				lines.Add("  PRIMARY KEY (" + string.Join(", ", primary) + ")");
			script.Append(string.Join(",\r\n", lines)).Append("\r\n)");
			return script.ToString();
		}

		private static string QualifiedName(IDbObjectModel model)
		{
			return model.Parent != null && model.Parent.ObjectType == DbObjectType.Schema ? Quote(model.Parent.Name) + "." + Quote(model.Name) : Quote(model.Name);
		}

		private static string Quote(string name)
		{
			return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
		}
	}
}
