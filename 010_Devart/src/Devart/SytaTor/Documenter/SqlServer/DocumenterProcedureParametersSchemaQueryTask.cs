using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using System.Collections.Generic;
using System.Data;

namespace Devart.SytaTor.Documenter.SqlServer
{
	internal class DocumenterProcedureParametersSchemaQueryTask : DocumenterDetailSchemaQueryTask
	{
		public DocumenterProcedureParametersSchemaQueryTask() : base(DbObjectType.Procedure, "Procedure Parameters")
		{
		}
		
		public override string GetDetailQuery(string schemaName)
		{
            string query = @"SELECT
  ssp.name AS schema_name,
  sp.name as procedure_name,
  com.number AS procedure_number,
  pm.name AS name,
  u.name AS type_name,
  pm.isoutparam AS is_output,
  u.prec AS type_precision,
  u.scale AS type_scale,
  0 AS is_readonly,
  null AS default_value,
  s.name AS type_schema_name,
  u.length as type_length,
  CAST((CASE WHEN u.xusertype > 256 THEN 1 ELSE 0 END) AS bit) AS is_user_defined,
  NULL AS xml_schema_collection,
  NULL xml_schema_collection_schema,
  0 AS is_xml_document
FROM
  dbo.syscolumns pm
LEFT JOIN
  dbo.sysobjects sp
  ON pm.id = sp.id
LEFT JOIN
  dbo.syscomments com
  ON com.id = pm.id
LEFT JOIN
  dbo.sysusers AS ssp
  ON ssp.uid = sp.uid
LEFT JOIN
  dbo.systypes AS u
  ON u.xusertype = pm.xusertype
INNER JOIN
  dbo.sysusers AS s
  ON s.uid = u.uid
WHERE
  RTRIM(sp.xtype) IN ('P', 'RF')
    AND sp.status > 0
    AND com.colid = 1
ORDER BY
  schema_name,
  procedure_name,
  procedure_number,
  pm.colid;";
            if (IsSql2005OrNewer())
            {
                query = PreprocessQuery(IsAzureSynapseAnalytics
                                 ? @"SELECT
  SCHEMA_NAME(p.schema_id) AS schema_name,
  p.name as procedure_name,
  1 AS procedure_number,
  pm.name AS name,
  pm.is_output AS is_output,
  t.name AS type_name,
  pm.is_readonly,
  CAST(pm.default_value AS varchar) AS default_value,
  t.precision AS type_precision,
  pm.scale AS type_scale,
  t.is_user_defined AS is_user_defined,
  CASE WHEN t.name IN (N'nchar', N'nvarchar') AND pm.max_length <> -1 THEN pm.max_length / 2 ELSE pm.max_length END AS type_length,
  ss.name AS type_schema_name,
  pm.is_xml_document AS is_xml_document,
  pm.parameter_id as param_id
FROM sys.procedures AS p
  LEFT JOIN sys.parameters AS pm ON p.object_id = pm.object_id
  LEFT JOIN sys.types AS t ON pm.user_type_id = t.user_type_id
  LEFT JOIN sys.schemas AS ss ON ss.schema_id = t.schema_id
WHERE pm.object_id IS NOT NULL AND
(CAST(CASE  WHEN p.is_ms_shipped = 1 then 1
            ELSE 0 END AS bit) = 0)
            
ORDER BY schema_name, procedure_name, param_id"
                                 : IsAzure()
                                       ? @"SELECT
  SCHEMA_NAME(p.schema_id) AS schema_name,
  p.name as procedure_name,
  1 AS procedure_number,
  pm.name AS name,
  pm.is_output AS is_output,
  t.name AS type_name,
  pm.is_readonly,
  CAST(pm.default_value AS varchar) AS default_value,
  t.precision AS type_precision,
  pm.scale AS type_scale,
  t.is_user_defined AS is_user_defined,
  CASE WHEN t.name IN (N'nchar', N'nvarchar') AND pm.max_length <> -1 THEN pm.max_length / 2 ELSE pm.max_length END AS type_length,
  ss.name AS type_schema_name,
  CASE WHEN pm.xml_collection_id <> 0 THEN x.name ELSE null END AS xml_schema_collection,
  CASE WHEN pm.xml_collection_id <> 0 THEN sss.name ELSE null END AS xml_schema_collection_schema,
  pm.is_xml_document AS is_xml_document,
  pm.parameter_id as param_id
FROM sys.procedures AS p
  LEFT JOIN sys.parameters AS pm ON p.object_id = pm.object_id
  LEFT JOIN sys.types AS t ON pm.user_type_id = t.user_type_id
  LEFT JOIN sys.schemas AS ss ON ss.schema_id = t.schema_id
  LEFT JOIN sys.xml_schema_collections AS x ON x.xml_collection_id = pm.xml_collection_id
  LEFT JOIN sys.schemas AS sss ON sss.schema_id = x.schema_id
WHERE pm.object_id IS NOT NULL AND
(CAST(CASE  WHEN p.is_ms_shipped = 1 then 1
            ELSE 0 END AS bit) = 0)

UNION

SELECT
  SCHEMA_NAME(p.schema_id) AS schema_name,
  p.name as procedure_name,
  n.procedure_number,
  npm.name,
  npm.is_output,
  t.name AS type_name,
  0 AS is_readonly,
  NULL AS default_value,
  t.precision AS type_precision,
  t.scale AS type_scale,
  t.is_user_defined,
  CASE WHEN t.name IN (N'nchar', N'nvarchar') THEN t.max_length / 2 ELSE t.max_length END AS type_length,
  ss.name AS type_schema_name,
  NULL AS xml,
  NULL AS xml_schema_name,
  NULL AS isdocument,
  npm.parameter_id as param_id
FROM sys.numbered_procedures AS n
  LEFT JOIN sys.numbered_procedure_parameters AS npm ON n.object_id = npm.object_id AND n.procedure_number = npm.procedure_number
  LEFT JOIN sys.types AS t ON npm.user_type_id = t.user_type_id
  LEFT JOIN sys.procedures AS p ON n.object_id = p.object_id
  INNER JOIN sys.schemas AS ss ON ss.schema_id = t.schema_id
            
ORDER BY schema_name, procedure_name, param_id"
                                       : @"SELECT
  SCHEMA_NAME(p.schema_id) AS schema_name,
  p.name as procedure_name,
  1 as procedure_number,
  pm.name AS name,
  pm.is_output AS is_output,
  t.name AS type_name,
#if(is_2008)#
  pm.is_readonly,
#else#
  0 AS is_readonly,
#endif#
  CAST(pm.default_value AS varchar) AS default_value,
  t.precision AS type_precision,
  pm.scale AS type_scale,
  t.is_user_defined AS is_user_defined,
  CASE WHEN t.name IN (N'nchar', N'nvarchar') AND pm.max_length <> -1 THEN pm.max_length / 2 ELSE pm.max_length END AS type_length,
  ss.name AS type_schema_name,
  CASE WHEN pm.xml_collection_id <> 0 THEN x.name ELSE null END AS xml_schema_collection,
  CASE WHEN pm.xml_collection_id <> 0 THEN sss.name ELSE null END AS xml_schema_collection_schema,
  pm.is_xml_document AS is_xml_document,
  pm.parameter_id as param_id
FROM sys.procedures AS p
  LEFT JOIN sys.parameters AS pm ON p.object_id = pm.object_id
  LEFT JOIN sys.types AS t ON pm.user_type_id = t.user_type_id
  LEFT JOIN sys.schemas AS ss ON ss.schema_id = t.schema_id
  LEFT JOIN sys.xml_schema_collections AS x ON x.xml_collection_id = pm.xml_collection_id
  LEFT JOIN sys.schemas AS sss ON sss.schema_id = x.schema_id
WHERE pm.object_id IS NOT NULL AND
(CAST(CASE  WHEN p.is_ms_shipped = 1 then 1
            WHEN (SELECT major_id FROM sys.extended_properties WHERE
                  major_id = p.object_id AND minor_id = 0 AND class = 1 AND
                  name = 'microsoft_database_tools_support') IS NOT NULL THEN 1
            ELSE 0 END AS bit) = 0)

UNION

SELECT
  SCHEMA_NAME(p.schema_id) AS schema_name,
  p.name as procedure_name,
  n.procedure_number,
  npm.name,
  npm.is_output,
  t.name AS type_name,
  0 AS is_readonly,
  NULL AS default_value,
  t.precision AS type_precision,
  t.scale AS type_scale,
  t.is_user_defined,
  CASE WHEN t.name IN (N'nchar', N'nvarchar') THEN t.max_length / 2 ELSE t.max_length END AS type_length,
  ss.name AS type_schema_name,
  NULL AS xml,
  NULL AS xml_schema_name,
  NULL AS isdocument,
  npm.parameter_id as param_id
FROM sys.numbered_procedures AS n
  LEFT JOIN sys.numbered_procedure_parameters AS npm ON n.object_id = npm.object_id AND n.procedure_number = npm.procedure_number
  LEFT JOIN sys.types AS t ON npm.user_type_id = t.user_type_id
  LEFT JOIN sys.procedures AS p ON n.object_id = p.object_id
  INNER JOIN sys.schemas AS ss ON ss.schema_id = t.schema_id

ORDER BY schema_name, procedure_name, param_id",
                                 new KeyValuePair<string, object>[] { Is2008Condition() });
            }
            return query;
		}
		
		public override void Read(IDataReader reader)
		{
			var procedureParameter =
				new SqlParameterModel(GetModelNamespace());
            string schema = reader.GetString(reader.GetOrdinal("schema_name"));
            string proc = reader.GetString(reader.GetOrdinal("procedure_name"));
            procedureParameter.Name = reader.GetString(reader.GetOrdinal("name"));
            bool direction = reader.GetBoolean(reader.GetOrdinal("is_output"));
            procedureParameter.Direction = direction
                                               ? ParameterDirection.Output
                                               : ParameterDirection.Input;
            procedureParameter.Default = SqlExtensions.GetValue<string>(reader, "default_value", null);
            procedureParameter.IsReadOnly = reader.GetBoolean(reader.GetOrdinal("is_readonly"));
            procedureParameter.AddReference(GetSqlTypeReference(reader, "type_name", !IsAzureSynapse));
            int paramNumber = SqlExtensions.GetValue(reader, "procedure_number", 1);
			if (paramNumber != 1)
			{
				var proc1 = FindReference(schema, proc, DbObjectType.Procedure, 0);
				procedureParameter.Parent = CreateReference(proc, DbObjectType.Procedure, 0);
				procedureParameter.Parent.Data = paramNumber;
				procedureParameter.Parent.Parent = proc1;
			}
			else
			{
				procedureParameter.Parent = FindReference(schema, proc, DbObjectType.Procedure, 0);
			}
			CreateAndAddCachedModel(procedureParameter, null);
		}
	}
}
