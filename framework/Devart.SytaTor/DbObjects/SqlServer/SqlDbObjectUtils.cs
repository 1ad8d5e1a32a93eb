using System;

namespace Devart.SytaTor.DbObjects.SqlServer
{
	/// <summary>
	/// Helpers over SQL Server object kinds.
	/// </summary>
	public static class SqlDbObjectUtils
	{
		private static readonly string[] SchemaObjectTypes =
		{
			"Table", "View", "Procedure", "Function", "Synonym", "Sequence", "UserDefinedType", "UserDefinedTableType", "XmlSchemaCollection", "Queue"
		};

		/// <summary>
		/// True for the kinds of objects that belong to a schema (tables, views, procedures, ...).
		/// </summary>
		/// <summary>
		/// The text of an enum member as its StringValue attribute gives it (the member's name
		/// when it has none).
		/// </summary>
		public static string GetStringValue(Enum value)
		{
			return Devart.Shell.EnumExtensions.GetStringValue(value);
		}

		public static bool IsSchemaObject(string objectType)
		{
			return Array.IndexOf(SchemaObjectTypes, objectType) >= 0;
		}
	

		/// <summary>
		/// The full type name of a type code of sys.objects (or of the codes the search queries give
		/// other objects: COL, IX, USR, RL, ...); "Function" for every function code; "Unknown" for
		/// a code it does not know.
		/// </summary>
		public static string GetType(string code)
		{
			switch ((code ?? string.Empty).Trim().ToUpperInvariant())
			{
				case "U":
				case "ET":
					return "Table";
				case "V":
					return "View";
				case "P":
				case "PC":
				case "RF":
				case "X":
					return "Procedure";
				case "AF":
				case "FN":
				case "FS":
				case "IF":
				case "TF":
				case "FT":
					return "Function";
				case "TR":
				case "TA":
				case "DDLTR":
					return "Trigger";
				case "SN":
					return "Synonym";
				case "SO":
					return "Sequence";
				case "R":
					return "Rule";
				case "D":
					return "Default";
				case "SQ":
					return "Queue";
				case "C":
				case "F":
				case "PK":
				case "UQ":
					return "Constraint";
				case "COL":
					return "Column";
				case "IX":
					return "Index";
				case "USR":
					return "User";
				case "RL":
					return "DatabaseRole";
				case "ARL":
					return "ApplicationRole";
				case "SCH":
					return "Schema";
				case "FTC":
					return "FullTextCatalog";
				case "FTS":
					return "FullTextStoplist";
				case "FP":
					return "SearchPropertyList";
				case "UT":
					return "UserDataType";
				case "TT":
					return "UserTableType";
				case "CLR":
					return "ClrType";
				case "XML":
					return "XmlSchemaCollection";
				case "ASM":
					return "Assembly";
				case "SK":
					return "SymmetricKey";
				case "AK":
					return "AsymmetricKey";
				case "CE":
					return "Certificate";
				case "PS":
					return "PartitionScheme";
				case "PF":
					return "PartitionFunction";
				case "MT":
					return "MessageType";
				case "SC":
					return "Contract";
				case "SV":
					return "Service";
				case "RT":
					return "Route";
				case "RSB":
					return "RemoteServiceBinding";
				case "BP":
					return "BrokerPriority";
				case "EN":
					return "EventNotification";
				default:
					return "Unknown";
			}
		}
	

		/// <summary>
		/// Takes the history tables of system-versioned tables out of the Table group: they are
		/// scripted with their table.
		/// </summary>
		public static void UpdateVersionigTable(System.Collections.Generic.IDictionary<string, System.Collections.Generic.IList<IDbObject>> objectsByType)
		{
			System.Collections.Generic.IList<IDbObject> tables;
			if (!objectsByType.TryGetValue("Table", out tables))
			{
				return;
			}
			foreach (IDbObject table in new System.Collections.Generic.List<IDbObject>(tables))
			{
				SqlSchemaObject schemaObject = table as SqlSchemaObject;
				DbObjectModels.SqlServer.SqlTableModel model = schemaObject != null ? schemaObject.Model as DbObjectModels.SqlServer.SqlTableModel : null;
				if (model != null && model.IsSystemVersioning && model.HistoryTable != null)
				{
					IDbObject history = System.Linq.Enumerable.FirstOrDefault(tables, t => t.Name == model.HistoryTable.Name && (model.HistoryTable.Parent == null || t.SchemaName == model.HistoryTable.Parent.Name));
					if (history != null)
					{
						tables.Remove(history);
					}
				}
			}
		}
	}
}
