/*
 * Describes the foreign keys of tables for the assistant. GetTablesAsync resolves the tables the
 * call names, and GetMetadataAsync then runs one catalog query per table. It groups the returned
 * column pairs by key and formats one line per key. When there are no tables or no keys, the
 * result is DeclarationFormatter.NothingFound.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Devart.Shell;
using Devart.SytaTor.Copilot.Data;
using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.Copilot.Metadata
{
	/// <summary>
	/// Lists the foreign keys of the named table with the columns they join.
	/// </summary>
	public class ForeignKeyMetadataProvider : MetadataProviderBase, IMetadataProvider
	{
		/// <summary>
		/// Returns one row per column pair of each key on the table. Ordering by key name and then
		/// by constraint_column_id keeps the columns of a composite key in their declared order,
		/// which the grouping below relies on. QUOTENAME lets OBJECT_ID resolve schema and table
		/// names that contain spaces or brackets.
		/// </summary>
		private const string ForeignKeysQuery =
			"SELECT fk.name AS key_name, COL_NAME(fkc.parent_object_id, fkc.parent_column_id) AS column_name,\r\n" +
			"  OBJECT_SCHEMA_NAME(fk.referenced_object_id) AS referenced_schema, OBJECT_NAME(fk.referenced_object_id) AS referenced_table,\r\n" +
			"  COL_NAME(fkc.referenced_object_id, fkc.referenced_column_id) AS referenced_column\r\n" +
			"FROM sys.foreign_keys fk JOIN sys.foreign_key_columns fkc ON fkc.constraint_object_id = fk.object_id\r\n" +
			"WHERE fk.parent_object_id = OBJECT_ID(QUOTENAME(@schema) + '.' + QUOTENAME(@name))\r\n" +
			"ORDER BY fk.name, fkc.constraint_column_id";

		public ForeignKeyMetadataProvider(IIocContainer container)
			: base(container)
		{
		}

		/// <summary>
		/// The tables the call names (the object name parameter in the call's schema).
		/// </summary>
		protected virtual Task<IEnumerable<IDeclaration>> GetTablesAsync(CopilotContext context, ParametersMap parameters, CancellationToken cancellationToken)
		{
			cancellationToken.ThrowIfCancellationRequested();
			string name = GetObjectName(parameters);
			// Without an object name no table is looked up, so the final result is NothingFound.
			IEnumerable<IDeclaration> tables = name == null ? new IDeclaration[0] : DeclarationMetadataProvider.ReadObjects(context, DeclarationType.Table, GetSchemaName(context, parameters), name);
			return Task.FromResult(tables);
		}

		public async Task<string> GetMetadataAsync(CopilotContext context, ParametersMap parameters, CancellationToken cancellationToken)
		{
			IEnumerable<IDeclaration> tables = await GetTablesAsync(context, parameters, cancellationToken);
			var lines = new List<string>();
			foreach (IDeclaration table in tables)
			{
				var keys = new List<Tuple<string, string, string>>();
				// A table without a parent is taken to be in dbo, both for the query and in the
				// formatted line.
				ExecuteReader(context, ForeignKeysQuery, new Hashtable { { "@schema", table.Parent?.Name ?? "dbo" }, { "@name", table.Name } }, delegate (IDataReader reader)
				{
					while (reader.Read())
					{
						keys.Add(Tuple.Create(GetString(reader, "key_name"), GetString(reader, "column_name"),
							GetString(reader, "referenced_schema") + "." + GetString(reader, "referenced_table") + "." + GetString(reader, "referenced_column")));
					}
				});
				// GroupBy keeps the order in which keys first appear, so keys stay sorted by name.
				// Example: FK_A over columns a and b of dbo.Orders, referencing dbo.T.x and
				// dbo.T.y, gives "FK_A: dbo.Orders(a, b) references dbo.T.x, dbo.T.y".
				foreach (IGrouping<string, Tuple<string, string, string>> key in keys.GroupBy(k => k.Item1))
				{
					lines.Add(key.Key + ": " + (table.Parent?.Name ?? "dbo") + "." + table.Name + "(" + string.Join(", ", key.Select(k => k.Item2)) + ") references " + string.Join(", ", key.Select(k => k.Item3)));
				}
			}
			return lines.Count == 0 ? DeclarationFormatter.NothingFound : string.Join(Environment.NewLine, lines);
		}
	}
}
