using System;
using System.Collections.Generic;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;

namespace vA
{
    internal class ProcedureNumberedBodyInfo : xi
    {
        public ProcedureNumberedBodyInfo()
            : base("Procedure Numbered Bodies")
        {
        }

        /// <summary>
        /// Gets sql query for object data
        /// </summary>
        /// <param name="serverVersion">Server version.</param>
        /// <returns>Sql</returns>
        public override string GetQuery(string serverVersion)
        {
            if (!Ww())
            {
                return
                @"SELECT
  n.object_id AS object_id,
  procedure_number,
  definition,
  s.name AS schema_name,
  p.name AS procedure_name,
  COALESCE(OBJECTPROPERTY(p.object_id, 'IsEncrypted'), CAST(0 AS bit)) encrypted
FROM
  sys.numbered_procedures AS n WITH(NOLOCK)
LEFT JOIN
  sys.procedures AS p WITH(NOLOCK)
  ON n.object_id = p.object_id
LEFT JOIN
  sys.schemas AS s WITH(NOLOCK)
  ON p.schema_id = s.schema_id
ORDER BY
  schema_name,
  procedure_name,
  procedure_number";
            }
            else
            {
                return
                @"SELECT
  n.object_id AS object_id,
  procedure_number,
  definition,
  s.name AS schema_name,
  p.name AS procedure_name,
  COALESCE(OBJECTPROPERTY(p.object_id, 'IsEncrypted'), CAST(0 AS bit)) encrypted
FROM
  sys.numbered_procedures AS n WITH(NOLOCK)
LEFT JOIN
  sys.procedures AS p WITH(NOLOCK)
  ON n.object_id = p.object_id
LEFT JOIN
  sys.schemas AS s WITH(NOLOCK)
  ON p.schema_id = s.schema_id
ORDER BY
  schema_name,
  procedure_name,
  procedure_number";
            }
        }

        /// <summary>
        /// Creates Database Object Model and initializes it from data reader.
        /// </summary>
        /// <param name="reader">Reader.</param>
        public override void Read(IDataReader reader)
        {
            var procedureModel = new SqlProcedureModel(new ObjectModelName(Context.NameConverter, (IServerInformation)null), V9());
            string procedureName = reader.GetString(reader.GetOrdinal("procedure_name"));
            string schemaName = reader.GetString(reader.GetOrdinal("schema_name"));
            procedureModel.Name = procedureName;
            procedureModel.Number = reader.GetInt32(reader.GetOrdinal("procedure_number"));
            procedureModel.Parent = IP(schemaName, procedureName, DbObjectType.Procedure);
            procedureModel.IsEncrypted = yV.bW<bool>(reader, "encrypted", false);
            procedureModel.SetCachedString(SqlExtendedPropertyObjectType.FunctionParameter, reader.GetString(reader.GetOrdinal("definition")), Cache);
            bb(procedureModel, DbObjectType.Procedure);
        }
    }

    internal class ProcedureParameterInfo : DAq
    {
        public ProcedureParameterInfo()
            : base(Devart.SytaTor.DbObjectType.Procedure, "Procedure Parameters")
        {
        }

        /// <summary>
        /// Gets sql query for object data
        /// </summary>
        /// <param name="serverVersion">Server version.</param>
        /// <returns>Sql</returns>
        public override string GetQuery(string serverVersion)
        {
            string text = @"SELECT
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
  dbo.syscolumns pm WITH(NOLOCK)
LEFT JOIN
  dbo.sysobjects sp WITH(NOLOCK)
  ON pm.id = sp.id
LEFT JOIN
  dbo.syscomments com WITH(NOLOCK)
  ON com.id = pm.id
LEFT JOIN
  dbo.sysusers AS ssp WITH(NOLOCK)
  ON ssp.uid = sp.uid
LEFT JOIN
  dbo.systypes AS u WITH(NOLOCK)
  ON u.xusertype = pm.xusertype
INNER JOIN
  dbo.sysusers AS s WITH(NOLOCK)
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
            if (M5())
            {
                text = FY(Ww() ? @"SELECT
  SCHEMA_NAME(p.schema_id) AS schema_name,
  p.name as procedure_name,
  1 AS procedure_number,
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
FROM sys.procedures AS p WITH(NOLOCK)
  LEFT JOIN sys.parameters AS pm WITH(NOLOCK) ON p.object_id = pm.object_id
  LEFT JOIN sys.types AS t WITH(NOLOCK) ON pm.user_type_id = t.user_type_id
  LEFT JOIN sys.schemas AS ss WITH(NOLOCK) ON ss.schema_id = t.schema_id
  LEFT JOIN sys.xml_schema_collections AS x WITH (NOLOCK) ON x.xml_collection_id = pm.xml_collection_id
  LEFT JOIN sys.schemas AS sss WITH (NOLOCK) ON sss.schema_id = x.schema_id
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
FROM sys.numbered_procedures AS n WITH(NOLOCK)
  LEFT JOIN sys.numbered_procedure_parameters AS npm WITH(NOLOCK) ON n.object_id = npm.object_id AND n.procedure_number = npm.procedure_number
  LEFT JOIN sys.types AS t WITH(NOLOCK) ON npm.user_type_id = t.user_type_id
  LEFT JOIN sys.procedures AS p WITH(NOLOCK) ON n.object_id = p.object_id
  INNER JOIN sys.schemas AS ss WITH(NOLOCK) ON ss.schema_id = t.schema_id
            
ORDER BY schema_name, procedure_name, param_id" : @"SELECT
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
FROM sys.procedures AS p WITH(NOLOCK)
  LEFT JOIN sys.parameters AS pm WITH(NOLOCK) ON p.object_id = pm.object_id
  LEFT JOIN sys.types AS t WITH(NOLOCK) ON pm.user_type_id = t.user_type_id
  LEFT JOIN sys.schemas AS ss WITH(NOLOCK) ON ss.schema_id = t.schema_id
  LEFT JOIN sys.xml_schema_collections AS x WITH (NOLOCK) ON x.xml_collection_id = pm.xml_collection_id
  LEFT JOIN sys.schemas AS sss WITH (NOLOCK) ON sss.schema_id = x.schema_id
WHERE pm.object_id IS NOT NULL AND
(CAST(CASE  WHEN p.is_ms_shipped = 1 then 1
            WHEN (SELECT major_id FROM sys.extended_properties WITH (NOLOCK) WHERE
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
FROM sys.numbered_procedures AS n WITH(NOLOCK)
  LEFT JOIN sys.numbered_procedure_parameters AS npm WITH(NOLOCK) ON n.object_id = npm.object_id AND n.procedure_number = npm.procedure_number
  LEFT JOIN sys.types AS t WITH(NOLOCK) ON npm.user_type_id = t.user_type_id
  LEFT JOIN sys.procedures AS p WITH(NOLOCK) ON n.object_id = p.object_id
  INNER JOIN sys.schemas AS ss WITH(NOLOCK) ON ss.schema_id = t.schema_id

ORDER BY schema_name, procedure_name, param_id", new KeyValuePair<string, object>[] { BAH() });
            }

            return text;
        }

        /// <summary>
        /// Creates Database Object Model and initializes it from data reader.
        /// </summary>
        /// <param name="reader">Reader.</param>
        public override void Read(IDataReader reader)
        {
            var parameterModel = new SqlParameterModel(V9());
            string schemaName = reader.GetString(reader.GetOrdinal("schema_name"));
            string procedureName = reader.GetString(reader.GetOrdinal("procedure_name"));
            parameterModel.Name = reader.GetString(reader.GetOrdinal("name"));
            bool isOutput = Convert.ToBoolean(reader.GetValue(reader.GetOrdinal("is_output")));
            parameterModel.Direction = (isOutput ? System.Data.ParameterDirection.Output : System.Data.ParameterDirection.Input);
            parameterModel.Default = yV.bW<string>(reader, "default_value");
            parameterModel.IsReadOnly = Convert.ToBoolean(reader.GetValue(reader.GetOrdinal("is_readonly")));
            parameterModel.AddReference(Cc(reader, "type_name", true));
            int procedureNumber = yV.bW<int>(reader, "procedure_number", 1);
            if (procedureNumber != 1)
            {
                var declSym = IP(schemaName, procedureName, DbObjectType.Procedure);
                parameterModel.Parent = Dj(procedureName, DbObjectType.Procedure);
                parameterModel.Parent.Data = procedureNumber;
                parameterModel.Parent.Parent = declSym;
            }
            else
            {
                parameterModel.Parent = IP(schemaName, procedureName, DbObjectType.Procedure);
            }

            bb(parameterModel);
        }
    }

    internal class ProcedureBodyInfo : DAq
    {
        private readonly Dictionary<SourceObjectModel, string> definitions = new Dictionary<SourceObjectModel, string>();

        public ProcedureBodyInfo()
            : base(Devart.SytaTor.DbObjectType.Procedure, "Procedures Body")
        {
        }

        /// <summary>
        /// Gets sql query for object data
        /// </summary>
        /// <param name="serverVersion">Server version.</param>
        /// <returns>Sql</returns>
        public override string GetQuery(string serverVersion)
        {
            if (Ww())
            {
                return @"SELECT
    s.name AS schema_name
  , p.name AS procedure_name
  , OBJECT_DEFINITION(p.object_id) AS definition
  , COALESCE(OBJECTPROPERTY(p.object_id, 'IsEncrypted'), CAST(0 AS bit)) encrypted
FROM sys.procedures p WITH (NOLOCK)
LEFT JOIN sys.schemas s WITH (NOLOCK) ON p.schema_id = s.schema_id
WHERE (CAST(CASE WHEN p.is_ms_shipped = 1 then 1 ELSE 0 END AS bit) = 0)
ORDER BY
  schema_name,
  procedure_name";
            }
            else if (!M5())
            {
                return @"SELECT
  ssp.name AS schema_name,
  sp.name AS procedure_name,
  com.text AS definition,
  OBJECTPROPERTY(sp.id, 'IsEncrypted') encrypted,
  com.number AS procedure_number
FROM
  dbo.sysobjects AS sp WITH(NOLOCK)
INNER JOIN
  (SELECT
    id,
    CAST(text AS varchar(4000)) AS text,
    colid, number
   FROM
    dbo.syscomments WITH(NOLOCK)) AS com
  ON com.id = sp.id
INNER JOIN
  dbo.sysusers AS ssp WITH(NOLOCK)
  ON ssp.uid = sp.uid
WHERE
  RTRIM(sp.xtype) IN ('P', 'RF') AND sp.status >= 0
ORDER BY
  ssp.name,
  sp.name,
  procedure_number,
  com.colid";
            }
            else
            {
                return @"SELECT
    s.name AS schema_name
  , p.name AS procedure_name
  , OBJECT_DEFINITION(p.object_id) AS definition
  , COALESCE(OBJECTPROPERTY(p.object_id, 'IsEncrypted'), CAST(0 AS bit)) encrypted
FROM sys.procedures p WITH (NOLOCK)
LEFT JOIN sys.schemas s WITH (NOLOCK) ON p.schema_id = s.schema_id
WHERE
  (CAST(CASE
            WHEN p.is_ms_shipped = 1 then 1
            WHEN (
                SELECT
                    major_id
                FROM sys.extended_properties WITH (NOLOCK)
                WHERE
                  major_id = p.object_id
                  AND minor_id = 0
                  AND class = 1
                  AND name = 'microsoft_database_tools_support') IS NOT NULL
                THEN 1
                ELSE 0
          END AS bit) = 0)
ORDER BY
  schema_name,
  procedure_name";
            }
        }

        /// <summary>
        /// Creates Database Object Model and initializes it from data reader.
        /// </summary>
        /// <param name="reader">Reader.</param>
        public override void Read(IDataReader reader)
        {
            string schemaName = reader.GetString(reader.GetOrdinal("schema_name"));
            string routineName = reader.GetString(reader.GetOrdinal("procedure_name"));
            SourceObjectModel sourceObjectModel = bl1(routineName, schemaName) as SourceObjectModel;
            if (sourceObjectModel != null)
            {
                string definition = yV.bW<string>(reader, "definition");
                // The pre-2005 query returns a body in several syscomments rows; they are joined.
                string previous;
                if (definitions.TryGetValue(sourceObjectModel, out previous))
                    definition = previous + definition;
                definitions[sourceObjectModel] = definition;
                sourceObjectModel.SetCachedString(SqlExtendedPropertyObjectType.FunctionParameter, definition, Cache);
            }
        }
    }
}
