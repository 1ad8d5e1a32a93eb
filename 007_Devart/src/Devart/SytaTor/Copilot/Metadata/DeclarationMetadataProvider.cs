/*
 * Reads declarations from the SQL Server catalogue for one declaration type fixed at construction.
 * GetDeclarationsAsync picks a query by that type: the columns or parameters of the named object,
 * the database-level DDL triggers, or the objects of a schema. GetMetadataAsync formats the result
 * with the registered formatter. The queries are templates whose {0} is filled with the type codes
 * GetTypeCodes builds, and GetDeclarationType maps the codes read back to declaration types.
 * Everything is read synchronously, so the returned tasks are already complete.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.SytaTor.Copilot.Data;
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.DeclarationRepository.SqlServer;
using Devart.SytaTor.SqlComplete;

namespace Devart.SytaTor.Copilot.Metadata
{
	/// <summary>
	/// Reads the declarations of a type from the catalogue: the objects of a schema (named by the
	/// object name parameter, or all), or the members (columns, parameters) of the named object.
	/// </summary>
	public class DeclarationMetadataProvider : MetadataProviderBase, IDeclarationMetadataProvider
	{
		private const string ObjectsQuery =
			"SELECT s.name AS schema_name, o.name AS object_name, o.type AS object_type,\r\n" +
			"  OBJECT_SCHEMA_NAME(o.parent_object_id) AS parent_schema, OBJECT_NAME(o.parent_object_id) AS parent_name\r\n" +
			"FROM sys.objects o JOIN sys.schemas s ON s.schema_id = o.schema_id\r\n" +
			"WHERE o.type IN ({0}) AND s.name = @schema AND (@name IS NULL OR o.name = @name)\r\n" +
			"ORDER BY s.name, o.name";

		/// <summary>
		/// parent_class 0 selects database-level triggers. These belong to no schema, so no schema
		/// argument is used.
		/// </summary>
		private const string DdlTriggersQuery =
			"SELECT t.name AS object_name FROM sys.triggers t WHERE t.parent_class = 0 AND (@name IS NULL OR t.name = @name) ORDER BY t.name";

		private const string ColumnsQuery =
			"SELECT o.name AS object_name, c.name AS member_name\r\n" +
			"FROM sys.columns c JOIN sys.objects o ON o.object_id = c.object_id JOIN sys.schemas s ON s.schema_id = o.schema_id\r\n" +
			"WHERE o.type IN ({0}) AND s.name = @schema AND o.name = @name\r\n" +
			"ORDER BY c.column_id";

		/// <summary>
		/// parameter_id 0 is a function's return value, so it is skipped.
		/// </summary>
		private const string ParametersQuery =
			"SELECT o.name AS object_name, p.name AS member_name\r\n" +
			"FROM sys.parameters p JOIN sys.objects o ON o.object_id = p.object_id JOIN sys.schemas s ON s.schema_id = o.schema_id\r\n" +
			"WHERE o.type IN ({0}) AND s.name = @schema AND o.name = @name AND p.parameter_id > 0\r\n" +
			"ORDER BY p.parameter_id";

		private readonly CodeContexts codeContext;
		/// <summary>
		/// If scope lacks Schema, the call's schema name is ignored and dbo is used.
		/// </summary>
		private readonly BitSet scope;
		/// <summary>
		/// The kind of declaration this provider reads. It chooses the query and the sys.objects
		/// codes that query matches.
		/// </summary>
		private readonly BitSet type;

		public DeclarationMetadataProvider(IIocContainer container, CodeContexts codeContext, BitSet scope, BitSet type)
			: base(container)
		{
			this.codeContext = codeContext;
			this.scope = scope;
			this.type = type;
		}

		/// <summary>
		/// The place in a script the names are looked up for.
		/// </summary>
		public CodeContexts CodeContext
		{
			get
			{
				return codeContext;
			}
		}

		public async Task<string> GetMetadataAsync(CopilotContext context, ParametersMap parameters, CancellationToken cancellationToken)
		{
			IEnumerable<IDeclaration> declarations = await GetDeclarationsAsync(context, parameters, cancellationToken);
			// The formatter receives type so it can lay out the names for this kind of
			// declaration.
			return Container.Resolve<IDeclarationFormatter>().Format(type, declarations);
		}

		public Task<IEnumerable<IDeclaration>> GetDeclarationsAsync(CopilotContext context, ParametersMap parameters, CancellationToken cancellationToken)
		{
			cancellationToken.ThrowIfCancellationRequested();
			// Without schema scope this is null, and the readers then use dbo.
			string schemaName = scope.Intersects(DeclarationType.Schema) ? GetSchemaName(context, parameters) : null;
			string objectName = GetObjectName(parameters);
			IEnumerable<IDeclaration> result;
			if (type.Intersects(DeclarationType.Column) || type.Intersects(DeclarationType.Parameter))
			{
				// Members need an owner, so without an object name nothing is read.
				result = objectName == null ? new IDeclaration[0] : ReadMembers(context, schemaName, objectName);
			}
			else if (type == DeclarationType.DdlTrigger)
			{
				result = ReadDdlTriggers(context, objectName);
			}
			else
			{
				result = ReadObjects(context, type, schemaName, objectName);
			}
			return Task.FromResult(result);
		}

		/// <summary>
		/// The objects of the kinds in the schema (all, or the one named).
		/// </summary>
		internal static List<IDeclaration> ReadObjects(CopilotContext context, BitSet kinds, string schemaName, string objectName)
		{
			var result = new List<IDeclaration>();
			var schemas = new Dictionary<string, IDeclaration>();
			ExecuteReader(context, string.Format(ObjectsQuery, GetTypeCodes(kinds)), new Hashtable { { "@schema", schemaName ?? "dbo" }, { "@name", (object)objectName ?? DBNull.Value } }, delegate (IDataReader reader)
			{
				while (reader.Read())
				{
					string schema = GetString(reader, "schema_name");
					IDeclaration schemaDeclaration;
					if (!schemas.TryGetValue(schema, out schemaDeclaration))
					{
						schemas.Add(schema, schemaDeclaration = new Declaration(schema, DeclarationType.Schema, null));
					}
					string name = GetString(reader, "object_name");
					BitSet kind = GetDeclarationType(GetString(reader, "object_type"));
					if (kind == DeclarationType.Trigger)
					{
						// The target is the table or view as the trigger names it.
						string parentName = GetString(reader, "parent_name");
						// Example: a trigger on dbo.Orders gets a target named dbo.Orders, typed
						// as Table even when the parent is a view. With no parent name, the target
						// is null.
						IDeclaration target = parentName == null ? null : new Declaration(GetString(reader, "parent_schema") + "." + parentName, DeclarationType.Table, null);
						result.Add(new SqlServerTriggerDeclaration(name, schemaDeclaration, target));
					}
					else
					{
						result.Add(new Declaration(name, kind, schemaDeclaration));
					}
				}
			});
			return result;
		}

		private static List<IDeclaration> ReadDdlTriggers(CopilotContext context, string objectName)
		{
			var result = new List<IDeclaration>();
			// DDL triggers get no schema parent.
			ExecuteReader(context, DdlTriggersQuery, new Hashtable { { "@name", (object)objectName ?? DBNull.Value } }, delegate (IDataReader reader)
			{
				while (reader.Read())
				{
					result.Add(new Declaration(GetString(reader, "object_name"), DeclarationType.DdlTrigger, null));
				}
			});
			return result;
		}

		private List<IDeclaration> ReadMembers(CopilotContext context, string schemaName, string objectName)
		{
			// type chooses between columns and parameters. owners keeps type's table, view and
			// routine bits. When none are set, tables and views are searched; for example, a plain
			// Column type gives 'U', 'V'.
			bool columns = type.Intersects(DeclarationType.Column);
			BitSet owners = type & (DeclarationType.Table | DeclarationType.View | DeclarationType.Routine);
			string query = string.Format(columns ? ColumnsQuery : ParametersQuery, GetTypeCodes(owners.IsEmpty ? DeclarationType.Table | DeclarationType.View : owners));
			var result = new List<IDeclaration>();
			IDeclaration schema = new Declaration(schemaName ?? "dbo", DeclarationType.Schema, null);
			IDeclaration owner = null;
			ExecuteReader(context, query, new Hashtable { { "@schema", schema.Name }, { "@name", objectName } }, delegate (IDataReader reader)
			{
				while (reader.Read())
				{
					// The owner comes from the first row and is shared by all members. It is typed
					// Table for columns and Procedure for parameters, whatever the object actually
					// is.
					owner = owner ?? new Declaration(GetString(reader, "object_name"), columns ? DeclarationType.Table : DeclarationType.Procedure, schema);
					result.Add(new Declaration(GetString(reader, "member_name"), columns ? DeclarationType.Column : DeclarationType.Parameter, owner));
				}
			});
			return result;
		}

		/// <summary>
		/// The sys.objects type codes of the kinds, as a literal list.
		/// </summary>
		internal static string GetTypeCodes(BitSet kinds)
		{
			var codes = new List<string>();
			if (kinds.Intersects(DeclarationType.Table)) codes.Add("U");
			if (kinds.Intersects(DeclarationType.View)) codes.Add("V");
			if (kinds.Intersects(DeclarationType.Procedure)) codes.AddRange(new[] { "P", "PC" });
			if (kinds.Intersects(DeclarationType.Function)) codes.AddRange(new[] { "FN", "FS" });
			if (kinds.Intersects(DeclarationType.TableValuedFunction)) codes.AddRange(new[] { "IF", "TF", "FT" });
			if (kinds.Intersects(DeclarationType.Trigger)) codes.AddRange(new[] { "TR", "TA" });
			if (kinds.Intersects(DeclarationType.Synonym)) codes.Add("SN");
			if (kinds.Intersects(DeclarationType.Sequence)) codes.Add("SO");
			return string.Join(", ", codes.Select(code => "'" + code + "'"));
		}

		internal static BitSet GetDeclarationType(string typeCode)
		{
			// sys.objects.type is char(2), so one-letter codes come back padded, as 'U ', and are
			// trimmed here. An unknown or null code falls back to Table.
			switch ((typeCode ?? string.Empty).Trim())
			{
				case "U": return DeclarationType.Table;
				case "V": return DeclarationType.View;
				case "P":
				case "PC": return DeclarationType.Procedure;
				case "FN":
				case "FS": return DeclarationType.Function;
				case "IF":
				case "TF":
				case "FT": return DeclarationType.TableValuedFunction;
				case "TR":
				case "TA": return DeclarationType.Trigger;
				case "SN": return DeclarationType.Synonym;
				case "SO": return DeclarationType.Sequence;
				default: return DeclarationType.Table;
			}
		}
	}
}
