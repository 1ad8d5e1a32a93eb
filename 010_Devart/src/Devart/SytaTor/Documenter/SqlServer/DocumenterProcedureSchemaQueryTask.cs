using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Documenter;
using System.Collections.Generic;
using System.Data;
using Devart.Shell;

namespace Devart.SytaTor.Documenter.SqlServer
{
	internal class DocumenterProcedureSchemaQueryTask : DocumenterSchemaQueryTask
	{
		public DocumenterProcedureSchemaQueryTask() : base("Procedures")
		{
		}

        public override string GetQuery(string schemaName)
		{
            string q = @"SELECT
  sp.name AS routine_name,
  ssp.name AS schema_name,
  sp.crdate AS create_date,
  RTRIM(sp.xtype) AS type,
  NULL AS routine_definition,
  sp.id AS object_id,
  OBJECTPROPERTY(sp.id, 'IsEncrypted') encrypted,
  CAST(sp.status & 1073741824 AS bit) AS uses_quoted_identifier,
  CAST(sp.status & 536870912 AS bit) AS uses_ansi_nulls,
  CAST(sp.status & 4 AS bit) AS is_recompiled,
  sp.uid AS principal_id
FROM
  dbo.sysobjects AS sp
INNER JOIN
  dbo.sysusers AS ssp
  ON ssp.uid = sp.uid
WHERE
  RTRIM(sp.xtype) IN ('P', 'RF') AND sp.status >= 0
ORDER BY
  schema_name,
  routine_name";
            if (IsSql2005OrNewer())
            {
                if (IsAzure())
                {
                    q = @"SELECT
  p.object_id AS object_id,
  p.name AS routine_name,
  s.name AS schema_name,
  RTRIM(p.type) AS type,
  sm.is_recompiled,
  sm.uses_quoted_identifier,
  sm.uses_ansi_nulls,
  sm.uses_native_compilation,
  sm.is_schema_bound,
  p.object_id,
  COALESCE(OBJECTPROPERTY(p.object_id, 'IsEncrypted'), CAST(0 AS bit)) encrypted,
  NULL AS assembly_name,
  NULL AS assembly_class,
  NULL AS assembly_method,
  NULL AS execute_as_principal_id,
  o.principal_id AS principal_id,
  dp.name AS execute_as,
  dp1.name AS principal_name
FROM
  sys.procedures AS p
LEFT JOIN 
  sys.schemas AS s
  ON p.schema_id = s.schema_id
LEFT JOIN
  sys.sql_modules AS sm
  ON p.object_id = sm.object_id
LEFT JOIN
  sys.objects AS o
  ON sm.object_id = o.object_id
LEFT JOIN
  sys.database_principals AS dp
  ON sm.execute_as_principal_id = dp.principal_id
LEFT JOIN
  sys.database_principals dp1
  ON dp1.principal_id = o.principal_id
WHERE
  (CAST(CASE WHEN p.is_ms_shipped = 1 then 1 ELSE 0 END AS bit)=0)
ORDER BY
  schema_name,
  routine_name";
                }
                else
                {
                    q = PreprocessQuery(@"SELECT
  p.name AS routine_name,
  s.name AS schema_name,
  RTRIM(p.type) AS type,
  sm.is_recompiled,
  sm.uses_quoted_identifier,
  sm.uses_ansi_nulls,
  p.object_id,
#if(is_2014)#
  sm.uses_native_compilation,
  sm.is_schema_bound,
#endif#
  COALESCE(OBJECTPROPERTY(p.object_id, 'IsEncrypted'), CAST(0 AS bit)) encrypted,
  CASE WHEN p.type = 'PC' THEN a.name ELSE NULL END AS assembly_name,
  CASE WHEN p.type = 'PC' THEN am.assembly_class ELSE NULL END AS assembly_class,
  CASE WHEN p.type = 'PC' THEN am.assembly_method ELSE NULL END AS assembly_method,
  CASE WHEN p.type = 'PC' THEN am.execute_as_principal_id ELSE sm.execute_as_principal_id END AS execute_as_principal_id,
  o.principal_id AS principal_id,
  dp.name AS execute_as,
  dp1.name AS principal_name
FROM
  sys.procedures AS p
LEFT JOIN 
  sys.schemas AS s
  ON p.schema_id = s.schema_id
LEFT JOIN
  sys.sql_modules AS sm
  ON p.object_id = sm.object_id
LEFT JOIN
  sys.assembly_modules AS am
  ON p.object_id = am.object_id
LEFT JOIN
  sys.assemblies AS a
  ON a.assembly_id = am.assembly_id
LEFT JOIN
  sys.objects AS o
  ON sm.object_id = o.object_id
LEFT JOIN
  sys.database_principals AS dp
  ON sm.execute_as_principal_id = dp.principal_id OR am.execute_as_principal_id = dp.principal_id
LEFT JOIN
  sys.database_principals dp1
  ON dp1.principal_id = o.principal_id
WHERE
  (CAST(CASE  WHEN p.is_ms_shipped = 1 then 1
            WHEN (SELECT major_id FROM sys.extended_properties WHERE
                  major_id = p.object_id AND minor_id = 0 AND class = 1 AND
                  name = 'microsoft_database_tools_support') IS NOT NULL THEN 1
            ELSE 0 END AS bit)=0)
ORDER BY
  schema_name,
  routine_name",
                                 new KeyValuePair<string, object>[] { Is2014Condition() });
                }
			}
            return q;
		}
		
		public override void Read(IDataReader reader)
		{
            var sml = new SqlProcedureModel(
                                            new ObjectModelName(Context.NameConverter, (IServerInformation)null),
                                            GetModelNamespace());
            
            string schema = reader.GetString(reader.GetOrdinal("schema_name"));
            sml.Name = reader.GetString(reader.GetOrdinal("routine_name"));
            sml.AnsiQuotes = SqlExtensions.GetValue(reader, "uses_quoted_identifier", true);
            sml.AnsiNulls = SqlExtensions.GetValue(reader, "uses_ansi_nulls", true);
            
            ((SqlStoredRoutineModel)sml).IsEncrypted = SqlExtensions.GetValue(reader, "encrypted", false);
            sml.Properties.SetProperty<long>(SqlPropertyKeys.ObjectId, SqlExtensions.GetValue(reader, "object_id", -1));
            string type = reader.GetString(reader.GetOrdinal("type"));
            if (type == "P" || type == "RF")
            {
                sml.Recompile = SqlExtensions.GetValue(reader, "is_recompiled", false);
            }
            else
            {
                AddReference(sml, DbObjectType.Assembly, (DbObjectReferenceType)508, reader, "assembly_name");
                string assemblyClass = SqlExtensions.GetValue(reader, "assembly_class", string.Empty);
                string method = SqlExtensions.GetValue(reader, "assembly_method", string.Empty);
                ((SqlStoredRoutineModel)sml).EntityName = new List<string> {
                    assemblyClass,
                    method
                };
            }
            if (IsSql2005OrNewer())
            {
                int principalId = SqlExtensions.GetValue(reader, "execute_as_principal_id", -1);
                ((SqlStoredRoutineModel)sml).ExecuteAs = principalId == -2 ? "OWNER" : SqlExtensions.GetValue<string>(reader, "execute_as", null);
                AddReference(sml, DbObjectType.User, (DbObjectReferenceType)18, reader, "principal_name");
            }
            if (((IPropertyProvider)GetServerInformation()).IsPropertySupported("SupportsNativeCompilation"))
            {
                sml.IsNativeCompilation = SqlExtensions.GetValue(reader, "uses_native_compilation", false);
                ((SqlStoredRoutineModel)sml).IsSchemaBound = SqlExtensions.GetValue(reader, "is_schema_bound", false);
            }
            sml.ForReplication = type == "RF";
            CreateAndAddCachedModel(sml, schema, null);
        }
	}
}
