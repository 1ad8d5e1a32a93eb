/*
 * Turns each result row for a stored procedure into an SqlProcedureModel and places it under its
 * schema. GetQuery chooses one of three queries: one over sysobjects and sysusers for servers
 * older than 2005, one over sys.procedures for Azure, and a templated sys.procedures query for
 * other servers. Read takes only the columns the chosen query returns. It guards the
 * version-specific columns with the same version and Azure checks that GetQuery used, then passes
 * the model and schema name to InitRootInfo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Ks
{
	internal class ProcedureReader : SchemaObjectReader
	{
		public ProcedureReader()
			: base("Procedures")
		{
		}

		public override string GetQuery(string databaseName)
		{
			// Legacy query: it keeps objects whose trimmed xtype is P or RF and whose status is
			// non-negative. The quoted-identifier, ANSI-nulls and recompile flags come from
			// masking bits of sp.status, and no assembly or execute-as columns are returned.
			string text = "SELECT\r\n  sp.name AS routine_name,\r\n  ssp.name AS schema_name,\r\n  sp.crdate AS create_date,\r\n  sp.refdate AS modify_date,\r\n  sp.crdate AS create_date,\r\n  RTRIM(sp.xtype) AS type,\r\n  NULL AS routine_definition,\r\n  sp.id AS object_id,\r\n  OBJECTPROPERTY(sp.id, 'IsEncrypted') encrypted,\r\n  CAST(sp.status & 1073741824 AS bit) AS uses_quoted_identifier,\r\n  CAST(sp.status & 536870912 AS bit) AS uses_ansi_nulls,\r\n  CAST(sp.status & 4 AS bit) AS is_recompiled,\r\n  sp.uid AS principal_id\r\nFROM\r\n  dbo.sysobjects AS sp WITH(NOLOCK)\r\nINNER JOIN\r\n  dbo.sysusers AS ssp WITH(NOLOCK)\r\n  ON ssp.uid = sp.uid\r\nWHERE\r\n  RTRIM(sp.xtype) IN ('P', 'RF') AND sp.status >= 0\r\nORDER BY\r\n  schema_name,\r\n  routine_name";
			if (Is2005OrGreater())
			{
				if (IsAzure())
				{
					// In the Azure query every assembly column and execute_as_principal_id are
					// NULL, and there are no native-compilation or schema-binding columns.
					// Server-shipped procedures are excluded.
					text = "SELECT\r\n  p.object_id AS object_id,\r\n  p.name AS routine_name,\r\n  s.name AS schema_name,\r\n  p.create_date,\r\n  p.modify_date,\r\n  RTRIM(p.type) AS type,\r\n  sm.is_recompiled,\r\n  sm.uses_quoted_identifier,\r\n  sm.uses_ansi_nulls,\r\n  p.object_id,\r\n  COALESCE(OBJECTPROPERTY(p.object_id, 'IsEncrypted'), CAST(0 AS bit)) encrypted,\r\n  NULL AS assembly_name,\r\n  NULL AS assembly_class,\r\n  NULL AS assembly_method,\r\n  NULL AS execute_as_principal_id,\r\n  o.principal_id AS principal_id,\r\n  dp.name AS execute_as,\r\n  dp1.name AS principal_name\r\nFROM\r\n  sys.procedures AS p WITH(NOLOCK)\r\nLEFT JOIN \r\n  sys.schemas AS s WITH(NOLOCK)\r\n  ON p.schema_id = s.schema_id\r\nLEFT JOIN\r\n  sys.sql_modules AS sm WITH(NOLOCK)\r\n  ON p.object_id = sm.object_id\r\nLEFT JOIN\r\n  sys.objects AS o WITH(NOLOCK)\r\n  ON sm.object_id = o.object_id\r\nLEFT JOIN\r\n  sys.database_principals AS dp WITH(NOLOCK)\r\n  ON sm.execute_as_principal_id = dp.principal_id\r\nLEFT JOIN\r\n  sys.database_principals dp1 WITH(NOLOCK)\r\n  ON dp1.principal_id = o.principal_id\r\nWHERE\r\n  (CAST(CASE WHEN p.is_ms_shipped = 1 then 1 ELSE 0 END AS bit)=0)\r\nORDER BY\r\n  schema_name,\r\n  routine_name";
				}
				else
				{
					// PrepareQuery resolves the #if(is_2014)# section using the Is2014Condition
					// pair, which adds uses_native_compilation and is_schema_bound. Assembly
					// columns are filled only for type PC, where execute_as_principal_id comes
					// from assembly_modules; other types take it from sql_modules. Server-shipped
					// procedures, and those with the microsoft_database_tools_support extended
					// property, are excluded.
					text = PrepareQuery("SELECT\r\n  p.name AS routine_name,\r\n  s.name AS schema_name,\r\n  p.create_date,\r\n  p.modify_date,\r\n  RTRIM(p.type) AS type,\r\n  sm.is_recompiled,\r\n  sm.uses_quoted_identifier,\r\n  sm.uses_ansi_nulls,\r\n  p.object_id,\r\n#if(is_2014)#\r\n  sm.uses_native_compilation,\r\n  sm.is_schema_bound,\r\n#endif#\r\n  COALESCE(OBJECTPROPERTY(p.object_id, 'IsEncrypted'), CAST(0 AS bit)) encrypted,\r\n  CASE WHEN p.type = 'PC' THEN a.name ELSE NULL END AS assembly_name,\r\n  CASE WHEN p.type = 'PC' THEN am.assembly_class ELSE NULL END AS assembly_class,\r\n  CASE WHEN p.type = 'PC' THEN am.assembly_method ELSE NULL END AS assembly_method,\r\n  CASE WHEN p.type = 'PC' THEN am.execute_as_principal_id ELSE sm.execute_as_principal_id END AS execute_as_principal_id,\r\n  o.principal_id AS principal_id,\r\n  dp.name AS execute_as,\r\n  dp1.name AS principal_name\r\nFROM\r\n  sys.procedures AS p WITH(NOLOCK)\r\nLEFT JOIN\r\n  sys.schemas AS s WITH(NOLOCK)\r\n  ON p.schema_id = s.schema_id\r\nLEFT JOIN\r\n  sys.sql_modules AS sm WITH(NOLOCK)\r\n  ON p.object_id = sm.object_id\r\nLEFT JOIN\r\n  sys.assembly_modules AS am WITH(NOLOCK)\r\n  ON p.object_id = am.object_id\r\nLEFT JOIN\r\n  sys.assemblies AS a WITH (NOLOCK)\r\n  ON a.assembly_id = am.assembly_id\r\nLEFT JOIN\r\n  sys.objects AS o WITH(NOLOCK)\r\n  ON sm.object_id = o.object_id\r\nLEFT JOIN\r\n  sys.database_principals AS dp WITH(NOLOCK)\r\n  ON sm.execute_as_principal_id = dp.principal_id OR am.execute_as_principal_id = dp.principal_id\r\nLEFT JOIN\r\n  sys.database_principals dp1 WITH(NOLOCK)\r\n  ON dp1.principal_id = o.principal_id\r\nWHERE\r\n  (CAST(CASE  WHEN p.is_ms_shipped = 1 then 1\r\n            WHEN (SELECT major_id FROM sys.extended_properties WITH (NOLOCK) WHERE\r\n                  major_id = p.object_id AND minor_id = 0 AND class = 1 AND\r\n                  name = 'microsoft_database_tools_support') IS NOT NULL THEN 1\r\n            ELSE 0 END AS bit)=0)\r\nORDER BY\r\n  schema_name,\r\n  routine_name", new KeyValuePair<string, object>[] { Is2014Condition() });
				}
			}
			return text;
		}

		public override void Read(IDataReader reader)
		{
			// The schema name is kept aside until the InitRootInfo call at the end.
			SqlProcedureModel sqlProcedureModel = new SqlProcedureModel(new ObjectModelName(base.Context.NameConverter), GetCommonObjectInfo());
			string @string = reader.GetString(reader.GetOrdinal("schema_name"));
			sqlProcedureModel.Name = reader.GetString(reader.GetOrdinal("routine_name"));
			// Each GetValue call passes its own fallback: MinValue for the dates, true for the two
			// ANSI settings, false for encryption and -1 for object_id.
			sqlProcedureModel.CreateDate = reader.GetValue<DateTime>("create_date", DateTime.MinValue);
			sqlProcedureModel.ModifyDate = reader.GetValue<DateTime>("modify_date", DateTime.MinValue);
			sqlProcedureModel.AnsiQuotes = reader.GetValue<bool>("uses_quoted_identifier", true);
			sqlProcedureModel.AnsiNulls = reader.GetValue<bool>("uses_ansi_nulls", true);
			sqlProcedureModel.IsEncrypted = reader.GetValue<bool>("encrypted", false);
			// object_id is widened to long and stored under property key byte.MaxValue.
			sqlProcedureModel.Properties.SetProperty(byte.MaxValue, (long)reader.GetValue<int>("object_id", -1));
			string string2 = reader.GetString(reader.GetOrdinal("type"));
			// P and RF are the only types the legacy query returns, and only these two read
			// is_recompiled. Any other type, such as PC from the templated query, is handled as an
			// assembly procedure.
			if (string2 == "P" || string2 == "RF")
			{
				sqlProcedureModel.Recompile = reader.GetValue<bool>("is_recompiled", false);
			}
			else
			{
				// The assembly becomes a placeholder reference named Assembly, and EntityName
				// holds the class and then the method, using empty strings when either is absent.
				AddPlaceHolder(sqlProcedureModel, DbObjectType.Assembly, "Assembly", reader, "assembly_name");
				string value = reader.GetValue<string>("assembly_class", string.Empty);
				string value2 = reader.GetValue<string>("assembly_method", string.Empty);
				sqlProcedureModel.EntityName = new List<string> { value, value2 };
			}
			if (Is2005OrGreater())
			{
				// A principal id of -2 gives OWNER; any other id uses the joined execute_as name,
				// which may be null. The legacy query has none of these columns, which is why the
				// version check is needed.
				int value3 = reader.GetValue<int>("execute_as_principal_id", -1);
				sqlProcedureModel.ExecuteAs = ((value3 == -2) ? "OWNER" : reader.GetValue<string>("execute_as", null));
				AddPlaceHolder(sqlProcedureModel, DbObjectType.User, "ObjectOwner", reader, "principal_name");
			}
			// Azure is excluded even on 2014 or later, because its query lacks these two columns.
			if (Is2014OrGreater() && !IsAzure())
			{
				sqlProcedureModel.IsNativeCompilation = reader.GetValue<bool>("uses_native_compilation", false);
				sqlProcedureModel.IsSchemaBound = reader.GetValue<bool>("is_schema_bound", false);
			}
			// Only type RF sets ForReplication; an RF row also reads Recompile above.
			sqlProcedureModel.ForReplication = (string2 == "RF");
			InitRootInfo(sqlProcedureModel, @string, null);
		}
	}
}
