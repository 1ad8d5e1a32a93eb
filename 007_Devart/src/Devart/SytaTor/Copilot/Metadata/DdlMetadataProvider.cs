/*
 * Gives the chat an object's script. It first asks the server for the object's stored definition.
 * When that is empty, as it is for a table, it lists the object's columns and writes a CREATE
 * TABLE from them. The schema defaults to dbo. A missing object name, or an object with neither a
 * definition nor columns, gives the nothing-found text. Both queries use the same schema and name
 * arguments.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Devart.Shell;
using Devart.SytaTor.Copilot.Data;

namespace Devart.SytaTor.Copilot.Metadata
{
	/// <summary>
	/// Returns an object's script: the server's definition of a module, or for a table a CREATE
	/// TABLE written from its columns.
	/// </summary>
	public class DdlMetadataProvider : MetadataProviderBase, IMetadataProvider
	{
		/// <summary>
		/// QUOTENAME brackets each part, so names with dots or spaces still resolve.
		/// OBJECT_DEFINITION returns NULL for tables and for names that don't resolve.
		/// </summary>
		private const string DefinitionQuery =
			"SELECT OBJECT_DEFINITION(OBJECT_ID(QUOTENAME(@schema) + '.' + QUOTENAME(@name))) AS definition";

		private const string TableColumnsQuery =
			"SELECT c.name AS column_name, TYPE_NAME(c.user_type_id) AS type_name, c.max_length, c.is_nullable\r\n" +
			"FROM sys.columns c\r\n" +
			"WHERE c.object_id = OBJECT_ID(QUOTENAME(@schema) + '.' + QUOTENAME(@name))\r\n" +
			"ORDER BY c.column_id";

		public DdlMetadataProvider(IIocContainer container)
			: base(container)
		{
		}

		public Task<string> GetMetadataAsync(CopilotContext context, ParametersMap parameters, CancellationToken cancellationToken)
		{
			cancellationToken.ThrowIfCancellationRequested();
			string schema = GetSchemaName(context, parameters) ?? "dbo";
			string name = GetObjectName(parameters);
			if (name == null)
			{
				return Task.FromResult(DeclarationFormatter.NothingFound);
			}
			var arguments = new Hashtable { { "@schema", schema }, { "@name", name } };
			string definition = null;
			ExecuteReader(context, DefinitionQuery, arguments, delegate (IDataReader reader)
			{
				if (reader.Read())
				{
					definition = GetString(reader, "definition");
				}
			});
			// A null or empty definition falls through to the column query.
			if (!string.IsNullOrEmpty(definition))
			{
				return Task.FromResult(definition);
			}
			var columns = new List<string>();
			ExecuteReader(context, TableColumnsQuery, arguments, delegate (IDataReader reader)
			{
				while (reader.Read())
				{
					// A NULL is_nullable counts as not nullable.
					bool nullable = !reader.IsDBNull(reader.GetOrdinal("is_nullable")) && System.Convert.ToBoolean(reader.GetValue(reader.GetOrdinal("is_nullable")));
					columns.Add("  " + GetString(reader, "column_name") + " " + GetString(reader, "type_name") + (nullable ? " NULL" : " NOT NULL"));
				}
			});
			// No columns means the name matched no object that has columns.
			if (columns.Count == 0)
			{
				return Task.FromResult(DeclarationFormatter.NothingFound);
			}
			var script = new StringBuilder();
			// Example: schema dbo and name Orders, with columns Id int NOT NULL and Name nvarchar
			// NULL, give "CREATE TABLE dbo.Orders (", then the two indented column lines joined by
			// a comma and a newline, then ")".
			script.Append("CREATE TABLE ").Append(schema).Append('.').Append(name).AppendLine(" (");
			script.AppendLine(string.Join("," + System.Environment.NewLine, columns));
			script.Append(')');
			return Task.FromResult(script.ToString());
		}
	}
}
