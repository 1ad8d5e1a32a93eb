using System.Data;
using System.Collections.Generic;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace vA
{
  internal class ProcedureReader : SchemaObjectReader
  {
    public ProcedureReader()
      : base("Procedures")
    {
    }

    public override string GetQuery(string schemaFilter)
    {
      if (this.M5() && this.Ww())
        return @"SELECT
  p.object_id AS object_id,
  p.name AS routine_name,
  s.name AS schema_name,
  RTRIM(p.type) AS type,
  sm.is_recompiled,
  sm.uses_quoted_identifier,
  sm.uses_ansi_nulls,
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
  sys.procedures AS p WITH(NOLOCK)
LEFT JOIN 
  sys.schemas AS s WITH(NOLOCK)
  ON p.schema_id = s.schema_id
LEFT JOIN
  sys.sql_modules AS sm WITH(NOLOCK)
  ON p.object_id = sm.object_id
LEFT JOIN
  sys.objects AS o WITH(NOLOCK)
  ON sm.object_id = o.object_id
LEFT JOIN
  sys.database_principals AS dp WITH(NOLOCK)
  ON sm.execute_as_principal_id = dp.principal_id
LEFT JOIN
  sys.database_principals dp1 WITH(NOLOCK)
  ON dp1.principal_id = o.principal_id
WHERE
  (CAST(CASE WHEN p.is_ms_shipped = 1 then 1 ELSE 0 END AS bit)=0)
ORDER BY
  schema_name,
  routine_name";
      else if (this.M5())
        return this.FY(
            @"SELECT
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
  sys.procedures AS p WITH(NOLOCK)
LEFT JOIN 
  sys.schemas AS s WITH(NOLOCK)
  ON p.schema_id = s.schema_id
LEFT JOIN
  sys.sql_modules AS sm WITH(NOLOCK)
  ON p.object_id = sm.object_id
LEFT JOIN
  sys.assembly_modules AS am WITH(NOLOCK)
  ON p.object_id = am.object_id
LEFT JOIN
  sys.assemblies AS a WITH (NOLOCK)
  ON a.assembly_id = am.assembly_id
LEFT JOIN
  sys.objects AS o WITH(NOLOCK)
  ON sm.object_id = o.object_id
LEFT JOIN
  sys.database_principals AS dp WITH(NOLOCK)
  ON sm.execute_as_principal_id = dp.principal_id OR am.execute_as_principal_id = dp.principal_id
LEFT JOIN
  sys.database_principals dp1 WITH(NOLOCK)
  ON dp1.principal_id = o.principal_id
WHERE
  (CAST(CASE  WHEN p.is_ms_shipped = 1 then 1
            WHEN (SELECT major_id FROM sys.extended_properties WITH (NOLOCK) WHERE
                  major_id = p.object_id AND minor_id = 0 AND class = 1 AND
                  name = 'microsoft_database_tools_support') IS NOT NULL THEN 1
            ELSE 0 END AS bit)=0)
ORDER BY
  schema_name,
  routine_name", new KeyValuePair<string, object>[] { this.jAM() });
      else
        return
            @"SELECT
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
  dbo.sysobjects AS sp WITH(NOLOCK)
INNER JOIN
  dbo.sysusers AS ssp WITH(NOLOCK)
  ON ssp.uid = sp.uid
WHERE
  RTRIM(sp.xtype) IN ('P', 'RF') AND sp.status >= 0
ORDER BY
  schema_name,
  routine_name";
    }

    public override void Read(IDataReader reader)
    {
      SqlProcedureModel procedureModel = new SqlProcedureModel(new Devart.SytaTor.DbObjectModels.ObjectModelName(this.Context.NameConverter, null), this.V9());
      string propertyValue = reader.GetString(reader.GetOrdinal("schema_name"));
      procedureModel.Name =      reader.GetString(reader.GetOrdinal("routine_name"));
      procedureModel.AnsiQuotes =      yV.bW(reader, "uses_quoted_identifier", true);
      procedureModel.AnsiNulls =      yV.bW(reader, "uses_ansi_nulls", true);
      procedureModel.IsEncrypted =      yV.bW(reader, "encrypted", false);
      procedureModel.Properties.SetProperty(MVj.jqL,       (long)yV.bW(reader, "object_id", -1));
      string typeName = reader.GetString(reader.GetOrdinal("type"));
      if (typeName == "P" || typeName == "RF")
        procedureModel.Recompile =         yV.bW(reader, "is_recompiled", false);
      else
      {
        this.TG(procedureModel, Devart.SytaTor.DbObjectType.Assembly, "Assembly", reader, "assembly_name");
        string propertyValue1 =         yV.bW(reader, "assembly_class", string.Empty);
        string propertyValue2 =         yV.bW(reader, "assembly_method", string.Empty);
        procedureModel.EntityName = new List<string>()
        {
          propertyValue1,
          propertyValue2
        };
      }
      if (this.M5())
      {
        int num =           yV.bW(reader, "execute_as_principal_id", -1);
        procedureModel.ExecuteAs = num == -2 ? "OWNER" : yV.bW<string>(reader, "execute_as", null);
        this.TG(procedureModel, Devart.SytaTor.DbObjectType.User, "ObjectOwner", reader, "principal_name");
      }
      if (this.yZ() && !this.Ww())
      {
        procedureModel.IsNativeCompilation =         yV.bW(reader, "uses_native_compilation", false);
        procedureModel.IsSchemaBound =         yV.bW(reader, "is_schema_bound", false);
      }
      procedureModel.ForReplication = typeName == "RF";
      this.AttachToSchema(procedureModel, propertyValue, null);
    }
  }
}
