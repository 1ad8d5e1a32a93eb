using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using System.Collections.Generic;
using System.Data;

namespace Devart.SytaTor.Documenter.SqlServer
{
	internal class DocumenterProcedureBodySchemaQueryTask : DocumenterDetailSchemaQueryTask
	{
		private readonly Dictionary<SourceObjectModel, string> definitions = new Dictionary<SourceObjectModel, string>();

		public DocumenterProcedureBodySchemaQueryTask() : base(DbObjectType.Procedure, "Procedures Body")
		{
		}
		
		public override string GetDetailQuery(string schemaName)
		{
            string q = @"SELECT
  ssp.name AS schema_name,
  sp.name AS procedure_name,
  com.text AS definition,
  OBJECTPROPERTY(sp.id, 'IsEncrypted') encrypted,
  com.number AS procedure_number
FROM
  dbo.sysobjects AS sp
INNER JOIN
  (SELECT
    id,
    CAST(text AS varchar(4000)) AS text,
    colid, number
   FROM
    dbo.syscomments) AS com
  ON com.id = sp.id
INNER JOIN
  dbo.sysusers AS ssp
  ON ssp.uid = sp.uid
WHERE
  RTRIM(sp.xtype) IN ('P', 'RF') AND sp.status >= 0
ORDER BY
  ssp.name,
  sp.name,
  procedure_number,
  com.colid";
            if (IsAzure())
            {
                q = PreprocessQuery(@"SELECT
    s.name AS schema_name
  , p.name AS procedure_name
#if(is_azure_synapse)#
  , sm.definition AS definition
#else#
  , OBJECT_DEFINITION(p.object_id) AS definition
#endif#
  , COALESCE(OBJECTPROPERTY(p.object_id, 'IsEncrypted'), CAST(0 AS bit)) encrypted
FROM sys.procedures p
LEFT JOIN sys.schemas s ON p.schema_id = s.schema_id
#if(is_azure_synapse)#
LEFT JOIN sys.sql_modules sm ON sm.object_id = p.object_id
#endif#
WHERE (CAST(CASE WHEN p.is_ms_shipped = 1 then 1 ELSE 0 END AS bit) = 0)
ORDER BY
  schema_name,
  procedure_name",
                         new KeyValuePair<string, object>[] { IsAzureSynapseCondition() });
            }
            else
			{
                q = IsSql2005OrNewer()
                        ? @"SELECT
    s.name AS schema_name
  , p.name AS procedure_name
  , OBJECT_DEFINITION(p.object_id) AS definition
  , COALESCE(OBJECTPROPERTY(p.object_id, 'IsEncrypted'), CAST(0 AS bit)) encrypted
FROM sys.procedures p
LEFT JOIN sys.schemas s ON p.schema_id = s.schema_id
WHERE
  (CAST(CASE
            WHEN p.is_ms_shipped = 1 then 1
            WHEN (
                SELECT
                    major_id
                FROM sys.extended_properties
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
  procedure_name"
                        : q;
            }
            return q;
		}
		
		public override void Read(IDataReader reader)
		{
			var schema = reader.GetString(reader.GetOrdinal("schema_name"));
            var proc = reader.GetString(reader.GetOrdinal("procedure_name"));
            var m = FindModel(proc, schema) as SourceObjectModel;
            if (m != null)
            {
                var ordinal = reader.GetOrdinal("definition");
                var definition = reader.IsDBNull(ordinal) ? string.Empty : reader.GetString(ordinal);
                string previous;
                if (definitions.TryGetValue(m, out previous))
                    definition = previous + definition;
                definitions[m] = definition;
                m.SetCachedString((byte)5, definition, Cache);
            }
        }
	}
}
