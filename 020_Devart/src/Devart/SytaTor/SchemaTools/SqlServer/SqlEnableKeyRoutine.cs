using System.Collections.Generic;
using System.Linq;
using Devart.Shell;
using Devart.SytaTor.Compare;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.Utils;

namespace Devart.SytaTor.SchemaTools.SqlServer
{
	/// <summary>
	/// SQL Server's key statements: NOCHECK / WITH CHECK CHECK CONSTRAINT ALL for the foreign
	/// keys, DROP CONSTRAINT / ADD CONSTRAINT for the primary and unique keys.
	/// </summary>
	internal class SqlEnableKeyRoutine : IEnableKeyRoutine
	{
		public IDictionary<IDbTable, IList<string>> EnableForeignKeys(IDataConnectionSupport connectionSupport, IList<IDbTable> tables, bool enable, IOptionGroup options, IServerInformation serverInformation, out string errorMessage)
		{
			errorMessage = null;
			Dictionary<IDbTable, IList<string>> result = new Dictionary<IDbTable, IList<string>>();
			// Azure Synapse does not enforce foreign keys, so there is nothing to turn off.
			if (serverInformation != null && serverInformation.GetProperty("IsAzureSynapse") is bool synapse && synapse)
			{
				errorMessage = MsSqlSR.ForeignKeysNotEnforced;
				return result;
			}
			foreach (IDbTable table in tables)
			{
				string statement = "ALTER TABLE " + GetTableName(table) + (enable ? " WITH CHECK CHECK CONSTRAINT ALL" : " NOCHECK CONSTRAINT ALL");
				result.Add(table, new List<string> { statement });
				if (connectionSupport != null)
				{
					QueryHelper.ExecuteScalar(connectionSupport, statement, null);
				}
			}
			return result;
		}

		public IDictionary<IDbTable, IList<string>> EnableKeys(IDictionary<IDbTable, IList<IDbColumn>> tables, bool enable, ISchemaComparisonOptions options)
		{
			bool primaryKeys = !SytaTorUtils.GetOptionValue<bool>(options, "IgnorePrimaryKeys", false);
			bool uniqueKeys = !SytaTorUtils.GetOptionValue<bool>(options, "IgnoreUniqueKeys", false);
			Dictionary<IDbTable, IList<string>> result = new Dictionary<IDbTable, IList<string>>();
			foreach (KeyValuePair<IDbTable, IList<IDbColumn>> item in tables)
			{
				SqlTable table = item.Key as SqlTable;
				if (table == null)
				{
					continue;
				}
				List<string> statements = new List<string>();
				// Unique keys are dropped before the primary key and created after it.
				IEnumerable<KeyValuePair<string, string>> keys = table.KeyConstraints
					.Where(k => k.Value.StartsWith("PRIMARY KEY") ? primaryKeys : uniqueKeys)
					.Where(k => item.Value == null || item.Value.Count == 0 || item.Value.Any(c => k.Value.Contains("[" + c.Name.Replace("]", "]]") + "]")))
					.OrderBy(k => k.Value.StartsWith("PRIMARY KEY") == enable ? 0 : 1);
				foreach (KeyValuePair<string, string> key in keys)
				{
					string name = "[" + key.Key.Replace("]", "]]") + "]";
					statements.Add("ALTER TABLE " + GetTableName(table) + (enable ? " ADD CONSTRAINT " + name + " " + key.Value : " DROP CONSTRAINT " + name));
				}
				if (statements.Count != 0)
				{
					result.Add(table, statements);
				}
			}
			return result;
		}

		/// <summary>
		/// [schema].[name] of the table, from the object's own schema and name (as an IDbTable it
		/// answers its database and qualified name).
		/// </summary>
		private static string GetTableName(IDbTable table)
		{
			IDbObject dbObject = (IDbObject)table;
			string name = "[" + dbObject.Name.Replace("]", "]]") + "]";
			return string.IsNullOrEmpty(dbObject.SchemaName) ? name : "[" + dbObject.SchemaName.Replace("]", "]]") + "]." + name;
		}
	}
}
