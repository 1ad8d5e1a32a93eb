/*
 * Reads SQL Server stored procedure and Service Broker queue metadata from the catalog and turns
 * each result row into an object model or into data on an existing model. Each reader's GetQuery
 * returns catalog query text, and most of them pick between Azure Synapse, Azure SQL Database,
 * 2008-and-later or pre-2008 system-table forms. Its Read method then maps one row.
 * ProceduresReader creates the procedure models. ProceduresBodyReader looks those models up by
 * name and schema to store their definitions. ProcedureNumberedBodiesReader and
 * ProcedureParametersReader add models whose parent references point back at a procedure, and
 * QueueReader builds queue models that reference their activation procedure and filegroup.
 */
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using System;
using System.Collections.Generic;
using System.Data;
 namespace Devart.SytaTor.SourceControl.SqlServer { internal class ProcedureNumberedBodiesReader : SqlModelReader { public ProcedureNumberedBodiesReader():
                                                           base("ProcedureNumberedBodies") { } public override string
 GetQuery(string name) { string sql = "SELECT\r\n"
                                      + "  n.object_id AS object_id,\r\n"
                                      + "  procedure_number,\r\n"
                                      + "  definition,\r\n"
                                      + "  s.name AS schema_name,\r\n"
                                      + "  p.name AS procedure_name,\r\n"
                                      + "  COALESCE(OBJECTPROPERTY(p.object_id, 'IsEncrypted'), CAST(0 AS bit)) encrypted\r\n"
                                      + "FROM\r\n"
                                      + "  sys.numbered_procedures AS n\r\n"
                                      + "LEFT JOIN\r\n"
                                      + "  sys.procedures AS p\r\n"
                                      + "  ON n.object_id = p.object_id\r\n"
                                      + "LEFT JOIN\r\n"
                                      + "  sys.schemas AS s\r\n"
                                      + "  ON p.schema_id = s.schema_id\r\n"
                                      + "ORDER BY\r\n"
                                      + "  schema_name,\r\n"
                                      + "  procedure_name,\r\n"
                                      + "  procedure_number"; if (
            IsAzureSqlDB())
           sql = "SELECT\r\n"
                 + "  n.object_id AS object_id,\r\n"
                 + "  procedure_number,\r\n"
                 + "  definition,\r\n"
                 + "  s.name AS schema_name,\r\n"
                 + "  p.name AS procedure_name,\r\n"
                 + "  COALESCE(OBJECTPROPERTY(p.object_id, 'IsEncrypted'), CAST(0 AS bit)) encrypted\r\n"
                 + "FROM\r\n"
                 + "  sys.numbered_procedures AS n\r\n"
                 + "LEFT JOIN\r\n"
                 + "  sys.procedures AS p\r\n"
                 + "  ON n.object_id = p.object_id\r\n"
                 + "LEFT JOIN\r\n"
                 + "  sys.schemas AS s\r\n"
                 + "  ON p.schema_id = s.schema_id\r\n"
                 + "ORDER BY\r\n"
                 + "  schema_name,\r\n"
                 + "  procedure_name,\r\n"
                 + "  procedure_number"; return sql; } public override
                                                                    void
                                                                    Read(
                                                                    IDataReader
                                                                        data ) {
   // One numbered body row becomes its own procedure model, separate from the model of the base
   // procedure. It is built on the context's name converter and the reader's cached strings, like
   // the other procedure models in this file.
   SqlProcedureModel procedure = new SqlProcedureModel(
      new ObjectModelName(Context.NameConverter), GetCachedStrings());

   // The names are read with GetString, so the row is expected to carry both a procedure name and
   // a schema name.
   string procedureName = data.GetString(data.GetOrdinal("procedure_name"));
   string schemaName = data.GetString(data.GetOrdinal("schema_name"));
   // The model takes the bare procedure name. The body number is kept in Number, so several rows
   // for the same procedure give models with the same name and different numbers.
   procedure.Name = procedureName;
   // For a body declared as dbo.P;2, procedure_number is 2, so this model gets Name "P" and Number
   // 2.
   procedure.Number = data.GetInt32(data.GetOrdinal("procedure_number"));

   // The parent is an expected reference to the base procedure with this schema and name, which
   // ties the numbered body to the dbo.P model rather than to the schema.
   procedure.Parent = CreateExpectedObjectReference(schemaName, procedureName,
      DbObjectType.Procedure);

   // GetSafe with a default of false means a null encrypted value is read as not encrypted.
   procedure.IsEncrypted = data.GetSafe("encrypted", false);

   // The definition text goes into cached-string slot 5, using the reader's full-name mode.
   procedure.SetCachedString(5, data.GetString(
      data.GetOrdinal("definition")), GetFullNameMode());

   // The model is registered under the Procedure object type.
   AddModel(procedure, DbObjectType.Procedure);
 }
}

    /// <summary>
    /// Reads procedure parameters and gives each one a parent reference to its procedure. GetQuery
    /// checks IsAzureSynapseAnalytics first, then IsAzureSqlDB(), then Is2008(), and otherwise uses
    /// the dbo.sys* tables. The Azure SQL Database and 2008 texts add the parameters of numbered
    /// procedures through a UNION. For nchar and nvarchar, type_length is max_length halved, so an
    /// nvarchar(50) stored as 100 bytes reads 50, while -1 is left as it is. Every branch is
    /// returned through GetQueryFromCache with the is_2008 parameter, and only the 2008 text holds
    /// #if(is_2008)# markers.
    /// </summary>
    internal class ProcedureParametersReader : SqlDependentModelReader { public ProcedureParametersReader(): base(
        DbObjectType.Procedure,
        "ProcedureParameters") { } public override string GetQuery(
        string name) { string ss = null; if (IsAzureSynapseAnalytics)
                     ss = "SELECT\r\n"
                          + "  SCHEMA_NAME(p.schema_id) AS schema_name,\r\n"
                          + "  p.name as procedure_name,\r\n"
                          + "  1 AS procedure_number,\r\n"
                          + "  pm.name AS name,\r\n"
                          + "  pm.is_output AS is_output,\r\n"
                          + "  t.name AS type_name,\r\n"
                          + "  pm.is_readonly,\r\n"
                          + "  CAST(pm.default_value AS varchar) AS default_value,\r\n"
                          + "  t.precision AS type_precision,\r\n"
                          + "  pm.scale AS type_scale,\r\n"
                          + "  t.is_user_defined AS is_user_defined,\r\n"
                          + "  CASE WHEN t.name IN (N'nchar', N'nvarchar') AND pm.max_length <> -1 THEN pm.max_length / 2 ELSE pm.max_length END AS type_length,\r\n"
                          + "  ss.name AS type_schema_name,\r\n"
                          + "  pm.is_xml_document AS is_xml_document,\r\n"
                          + "  pm.parameter_id as param_id\r\n"
                          + "FROM sys.procedures AS p\r\n"
                          + "  LEFT JOIN sys.parameters AS pm ON p.object_id = pm.object_id\r\n"
                          + "  LEFT JOIN sys.types AS t ON pm.user_type_id = t.user_type_id\r\n"
                          + "  LEFT JOIN sys.schemas AS ss ON ss.schema_id = t.schema_id\r\n"
                          + "WHERE\r\n"
                          + "  pm.object_id IS NOT NULL\r\n"
                          + "  AND (CAST(CASE WHEN p.is_ms_shipped = 1 THEN 1 ELSE 0 END AS bit) = 0)\r\n"
                          + "ORDER BY\r\n"
                          + "  schema_name, procedure_name, param_id"; else
                     if ( IsAzureSqlDB() )
      ss = "SELECT\r\n"
           + "  SCHEMA_NAME(p.schema_id) AS schema_name,\r\n"
           + "  p.name as procedure_name,\r\n"
           + "  1 AS procedure_number,\r\n"
           + "  pm.name AS name,\r\n"
           + "  pm.is_output AS is_output,\r\n"
           + "  t.name AS type_name,\r\n"
           + "  pm.is_readonly,\r\n"
           + "  CAST(pm.default_value AS varchar) AS default_value,\r\n"
           + "  t.precision AS type_precision,\r\n"
           + "  pm.scale AS type_scale,\r\n"
           + "  t.is_user_defined AS is_user_defined,\r\n"
           + "  CASE WHEN t.name IN (N'nchar', N'nvarchar') AND pm.max_length <> -1 THEN pm.max_length / 2 ELSE pm.max_length END AS type_length,\r\n"
           + "  ss.name AS type_schema_name,\r\n"
           + "  CASE WHEN pm.xml_collection_id <> 0 THEN x.name ELSE null END AS xml_schema_collection,\r\n"
           + "  CASE WHEN pm.xml_collection_id <> 0 THEN sss.name ELSE null END AS xml_schema_collection_schema,\r\n"
           + "  pm.is_xml_document AS is_xml_document,\r\n"
           + "  pm.parameter_id as param_id\r\n"
           + "FROM sys.procedures AS p\r\n"
           + "  LEFT JOIN sys.parameters AS pm ON p.object_id = pm.object_id\r\n"
           + "  LEFT JOIN sys.types AS t ON pm.user_type_id = t.user_type_id\r\n"
           + "  LEFT JOIN sys.schemas AS ss ON ss.schema_id = t.schema_id\r\n"
           + "  LEFT JOIN sys.xml_schema_collections AS x ON x.xml_collection_id = pm.xml_collection_id\r\n"
           + "  LEFT JOIN sys.schemas AS sss ON sss.schema_id = x.schema_id\r\n"
           + "WHERE pm.object_id IS NOT NULL AND\r\n"
           + "(CAST(CASE  WHEN p.is_ms_shipped = 1 then 1\r\n"
           + "            ELSE 0 END AS bit) = 0)\r\n"
           + "\r\n"
           + "UNION\r\n"
           + "\r\n"
           + "SELECT\r\n"
           + "  SCHEMA_NAME(p.schema_id) AS schema_name,\r\n"
           + "  p.name as procedure_name,\r\n"
           + "  n.procedure_number,\r\n"
           + "  npm.name,\r\n"
           + "  npm.is_output,\r\n"
           + "  t.name AS type_name,\r\n"
           + "  0 AS is_readonly,\r\n"
           + "  NULL AS default_value,\r\n"
           + "  t.precision AS type_precision,\r\n"
           + "  t.scale AS type_scale,\r\n"
           + "  t.is_user_defined,\r\n"
           + "  CASE WHEN t.name IN (N'nchar', N'nvarchar') THEN t.max_length / 2 ELSE t.max_length END AS type_length,\r\n"
           + "  ss.name AS type_schema_name,\r\n"
           + "  NULL AS xml,\r\n"
           + "  NULL AS xml_schema_name,\r\n"
           + "  NULL AS isdocument,\r\n"
           + "  npm.parameter_id as param_id\r\n"
           + "FROM sys.numbered_procedures AS n\r\n"
           + "  LEFT JOIN sys.numbered_procedure_parameters AS npm ON n.object_id = npm.object_id AND n.procedure_number = npm.procedure_number\r\n"
           + "  LEFT JOIN sys.types AS t ON npm.user_type_id = t.user_type_id\r\n"
           + "  LEFT JOIN sys.procedures AS p ON n.object_id = p.object_id\r\n"
           + "  INNER JOIN sys.schemas AS ss ON ss.schema_id = t.schema_id\r\n"
           + "            \r\n"
           + "ORDER BY schema_name, procedure_name, param_id"; else
                     if ( Is2008() )
      ss = "SELECT\r\n"
           + "  SCHEMA_NAME(p.schema_id) AS schema_name,\r\n"
           + "  p.name as procedure_name,\r\n"
           + "  1 as procedure_number,\r\n"
           + "  pm.name AS name,\r\n"
           + "  pm.is_output AS is_output,\r\n"
           + "  t.name AS type_name,\r\n"
           + "#if(is_2008)#\r\n"
           + "  pm.is_readonly,\r\n"
           + "#else#\r\n"
           + "  0 AS is_readonly,\r\n"
           + "#endif#\r\n"
           + "  CAST(pm.default_value AS varchar) AS default_value,\r\n"
           + "  t.precision AS type_precision,\r\n"
           + "  pm.scale AS type_scale,\r\n"
           + "  t.is_user_defined AS is_user_defined,\r\n"
           + "  CASE WHEN t.name IN (N'nchar', N'nvarchar') AND pm.max_length <> -1 THEN pm.max_length / 2 ELSE pm.max_length END AS type_length,\r\n"
           + "  ss.name AS type_schema_name,\r\n"
           + "  CASE WHEN pm.xml_collection_id <> 0 THEN x.name ELSE null END AS xml_schema_collection,\r\n"
           + "  CASE WHEN pm.xml_collection_id <> 0 THEN sss.name ELSE null END AS xml_schema_collection_schema,\r\n"
           + "  pm.is_xml_document AS is_xml_document,\r\n"
           + "  pm.parameter_id as param_id\r\n"
           + "FROM sys.procedures AS p\r\n"
           + "  LEFT JOIN sys.parameters AS pm ON p.object_id = pm.object_id\r\n"
           + "  LEFT JOIN sys.types AS t ON pm.user_type_id = t.user_type_id\r\n"
           + "  LEFT JOIN sys.schemas AS ss ON ss.schema_id = t.schema_id\r\n"
           + "  LEFT JOIN sys.xml_schema_collections AS x ON x.xml_collection_id = pm.xml_collection_id\r\n"
           + "  LEFT JOIN sys.schemas AS sss ON sss.schema_id = x.schema_id\r\n"
           + "WHERE pm.object_id IS NOT NULL AND\r\n"
           + "(CAST(CASE  WHEN p.is_ms_shipped = 1 then 1\r\n"
           + "            WHEN (SELECT major_id FROM sys.extended_properties WHERE\r\n"
           + "                  major_id = p.object_id AND minor_id = 0 AND class = 1 AND\r\n"
           + "                  name = 'microsoft_database_tools_support') IS NOT NULL THEN 1\r\n"
           + "            ELSE 0 END AS bit) = 0)\r\n"
           + "\r\n"
           + "UNION\r\n"
           + "\r\n"
           + "SELECT\r\n"
           + "  SCHEMA_NAME(p.schema_id) AS schema_name,\r\n"
           + "  p.name as procedure_name,\r\n"
           + "  n.procedure_number,\r\n"
           + "  npm.name,\r\n"
           + "  npm.is_output,\r\n"
           + "  t.name AS type_name,\r\n"
           + "  0 AS is_readonly,\r\n"
           + "  NULL AS default_value,\r\n"
           + "  t.precision AS type_precision,\r\n"
           + "  t.scale AS type_scale,\r\n"
           + "  t.is_user_defined,\r\n"
           + "  CASE WHEN t.name IN (N'nchar', N'nvarchar') THEN t.max_length / 2 ELSE t.max_length END AS type_length,\r\n"
           + "  ss.name AS type_schema_name,\r\n"
           + "  NULL AS xml,\r\n"
           + "  NULL AS xml_schema_name,\r\n"
           + "  NULL AS isdocument,\r\n"
           + "  npm.parameter_id as param_id\r\n"
           + "FROM sys.numbered_procedures AS n\r\n"
           + "  LEFT JOIN sys.numbered_procedure_parameters AS npm ON n.object_id = npm.object_id AND n.procedure_number = npm.procedure_number\r\n"
           + "  LEFT JOIN sys.types AS t ON npm.user_type_id = t.user_type_id\r\n"
           + "  LEFT JOIN sys.procedures AS p ON n.object_id = p.object_id\r\n"
           + "  INNER JOIN sys.schemas AS ss ON ss.schema_id = t.schema_id\r\n"
           + "\r\n"
           + "ORDER BY schema_name, procedure_name, param_id"; else ss
           = "SELECT\r\n"
             + "  ssp.name AS schema_name,\r\n"
             + "  sp.name as procedure_name,\r\n"
             + "  com.number AS procedure_number,\r\n"
             + "  pm.name AS name,\r\n"
             + "  u.name AS type_name,\r\n"
             + "  pm.isoutparam AS is_output,\r\n"
             + "  u.prec AS type_precision,\r\n"
             + "  u.scale AS type_scale,\r\n"
             + "  0 AS is_readonly,\r\n"
             + "  null AS default_value,\r\n"
             + "  s.name AS type_schema_name,\r\n"
             + "  u.length as type_length,\r\n"
             + "  CAST((CASE WHEN u.xusertype > 256 THEN 1 ELSE 0 END) AS bit) AS is_user_defined,\r\n"
             + "  NULL AS xml_schema_collection,\r\n"
             + "  NULL xml_schema_collection_schema,\r\n"
             + "  0 AS is_xml_document\r\n"
             + "FROM\r\n"
             + "  dbo.syscolumns pm\r\n"
             + "LEFT JOIN\r\n"
             + "  dbo.sysobjects sp\r\n"
             + "  ON pm.id = sp.id\r\n"
             + "LEFT JOIN\r\n"
             + "  dbo.syscomments com\r\n"
             + "  ON com.id = pm.id\r\n"
             + "LEFT JOIN\r\n"
             + "  dbo.sysusers AS ssp\r\n"
             + "  ON ssp.uid = sp.uid\r\n"
             + "LEFT JOIN\r\n"
             + "  dbo.systypes AS u\r\n"
             + "  ON u.xusertype = pm.xusertype\r\n"
             + "INNER JOIN\r\n"
             + "  dbo.sysusers AS s\r\n"
             + "  ON s.uid = u.uid\r\n"
             + "WHERE\r\n"
             + "  RTRIM(sp.xtype) IN ('P', 'RF')\r\n"
             + "    AND sp.status > 0\r\n"
             + "    AND com.colid = 1\r\n"
             + "ORDER BY\r\n"
             + "  schema_name,\r\n"
             + "  procedure_name,\r\n"
             + "  procedure_number,\r\n"
             + "  pm.colid;"; return GetQueryFromCache(ss,
           CreateIs2008Parameter()); } public override
                                                 void
                                                 Read(
                                                 IDataReader
                                                     data ) {
   // One row gives one parameter model. The procedure that owns it is resolved through references,
   // not by looking up an existing model.
   SqlParameterModel parameter = new SqlParameterModel(GetCachedStrings());

   // The schema and procedure names are used only to build the parent reference further down.
   string procedureSchema = data.GetString(data.GetOrdinal("schema_name"));
   string procedureName = data.GetString(data.GetOrdinal("procedure_name"));

   parameter.Name = data.GetString(data.GetOrdinal("name"));

   // is_output is read as a bool. True maps to Output and false to Input, so an output parameter
   // never gets the InputOutput direction.
   bool isOutputParam = data.GetBoolean(data.GetOrdinal("is_output"));
   parameter.Direction = isOutputParam
      ? ParameterDirection.Output
      : ParameterDirection.Input;

   // default_value is null in the numbered-procedure and pre-2008 queries, so Default stays null
   // for those parameters.
   parameter.Default = data.GetSafe<string>("default_value");
   // is_readonly is a literal 0 where the catalog has no such column, and that reads here as
   // false.
   parameter.IsReadOnly = data.GetBoolean(data.GetOrdinal("is_readonly"));

   // The data type reference comes from type_name. The last argument is false only when
   // IsAzureSynapse is true.
   parameter.AddReference(CreateDataTypeReference(data, "type_name", !
      IsAzureSynapse));

   // A null procedure_number is read as 1, the same number the Synapse query gives to every row.
   int procedureNumber = data.GetSafe<int>("procedure_number", 1);
   // Numbered bodies above 1 need an extra reference level, so that parameters of dbo.P;2 are not
   // merged with those of dbo.P;1.
   if (procedureNumber != 1)
   {
      // This expected reference to the base procedure becomes the outer parent of the chain.
      IDbObjectReference procedureRef = CreateExpectedObjectReference(
         procedureSchema, procedureName,
         DbObjectType.Procedure);
      // The direct parent is a plain reference named after the procedure. Its Data holds the body
      // number, and its own Parent is the expected base reference. For dbo.P;3 the chain is the
      // reference "P" with Data 3, whose parent is the expected reference to dbo.P.
      parameter.Parent = CreateObjectReference(procedureName,
         DbObjectType.Procedure);
      parameter.Parent.Data = procedureNumber;
      parameter.Parent.Parent = procedureRef;
   }
   else
      parameter.Parent = CreateExpectedObjectReference(procedureSchema,
         procedureName, DbObjectType.Procedure);

   // AddModel is called without an object type, unlike the procedure readers.
   AddModel(parameter);
 }
}

    /// <summary>
    /// Attaches definition text to procedure models that already exist, and creates no models of
    /// its own. The query differs by server: Azure SQL Database uses a cached query with an
    /// is_azure_synapse branch, 2008 and later use OBJECT_DEFINITION, and older servers read
    /// syscomments, one row per stored text chunk.
    /// </summary>
    internal class ProceduresBodyReader : SqlDependentModelReader { public ProceduresBodyReader(): base(
        DbObjectType.Procedure,
        "ProceduresBody") { } public override string GetQuery(
        string name) {
   string sql;
   // The Azure branch is checked before Is2008(), so an Azure SQL Database never gets the 2008
   // text with its extended-property filter.
   if (IsAzureSqlDB())
   {
      // we must use this workaround because OBJECT_DEFINITION(object_id) function is not supported

      sql =
         "SELECT\r\n"
         + "    s.name AS schema_name\r\n"
         + "  , p.name AS procedure_name\r\n"
         + "#if(is_azure_synapse)#\r\n"
         + "  , sm.definition AS definition\r\n"
         + "#else#\r\n"
         + "  , OBJECT_DEFINITION(p.object_id) AS definition\r\n"
         + "#endif#\r\n"
         + "  , COALESCE(OBJECTPROPERTY(p.object_id, 'IsEncrypted'), CAST(0 AS bit)) encrypted\r\n"
         + "FROM sys.procedures p\r\n"
         + "LEFT JOIN sys.schemas s ON p.schema_id = s.schema_id\r\n"
         + "#if(is_azure_synapse)#\r\n"
         + "LEFT JOIN sys.sql_modules sm ON sm.object_id = p.object_id\r\n"
         + "#endif#\r\n"
         + "WHERE (CAST(CASE WHEN p.is_ms_shipped = 1 then 1 ELSE 0 END AS bit) = 0)"
         + "\r\nORDER BY\r\n"
         + "  schema_name,\r\n"
         + "  procedure_name";

      // Only this branch goes through GetQueryFromCache, passing the Azure Synapse parameter that
      // the #if(is_azure_synapse)# markers in the text refer to.
      return GetQueryFromCache(sql, CreateIsAzureSynapseAnalyticsParameter());
   }
   // On pre-2008 servers a definition can span several syscomments rows. Each chunk is cast to
   // varchar(4000), and the rows are ordered by schema, name, procedure_number and colid so that
   // Read can join the chunks of one procedure in order. The else branch returns the whole text in
   // one row per procedure and leaves out shipped objects and objects marked with the
   // microsoft_database_tools_support property.
   if (!Is2008()) return
     "SELECT\r\n"
     + "  ssp.name AS schema_name,\r\n"
     + "  sp.name AS procedure_name,\r\n"
     + "  com.text AS definition,\r\n"
     + "  OBJECTPROPERTY(sp.id, 'IsEncrypted') encrypted,\r\n"
     + "  com.number AS procedure_number\r\n"
     + "FROM\r\n"
     + "  dbo.sysobjects AS sp\r\n"
     + "INNER JOIN\r\n"
     + "  (SELECT\r\n"
     + "    id,\r\n"
     + "    CAST(text AS varchar(4000)) AS text,\r\n"
     + "    colid, number\r\n"
     + "   FROM\r\n"
     + "    dbo.syscomments) AS com\r\n"
     + "  ON com.id = sp.id\r\n"
     + "INNER JOIN\r\n"
     + "  dbo.sysusers AS ssp\r\n"
     + "  ON ssp.uid = sp.uid\r\n"
     + "WHERE\r\n"
     + "  RTRIM(sp.xtype) IN ('P', 'RF') AND sp.status >= 0\r\n"
     + "ORDER BY\r\n"
     + "  ssp.name,\r\n"
     + "  sp.name,\r\n"
     + "  procedure_number,\r\n"
     + "  com.colid"; else return
          "SELECT\r\n"
          + "    s.name AS schema_name\r\n"
          + "  , p.name AS procedure_name\r\n"
          + "  , OBJECT_DEFINITION(p.object_id) AS definition\r\n"
          + "  , COALESCE(OBJECTPROPERTY(p.object_id, 'IsEncrypted'), CAST(0 AS bit)) encrypted\r\n"
          + "FROM sys.procedures p\r\n"
          + "LEFT JOIN sys.schemas s ON p.schema_id = s.schema_id\r\n"
          + "WHERE\r\n"
          + "  (CAST(CASE\r\n"
          + "            WHEN p.is_ms_shipped = 1 then 1\r\n"
          + "            WHEN (\r\n"
          + "                SELECT\r\n"
          + "                    major_id\r\n"
          + "                FROM sys.extended_properties\r\n"
          + "                WHERE \r\n"
          + "                  major_id = p.object_id\r\n"
          + "                  AND minor_id = 0\r\n"
          + "                  AND class = 1\r\n"
          + "                  AND name = 'microsoft_database_tools_support') IS NOT NULL\r\n"
          + "                THEN 1\r\n"
          + "                ELSE 0\r\n"
          + "          END AS bit) = 0)\r\n"
          + "ORDER BY\r\n"
          + "  schema_name,\r\n"
          + "  procedure_name";
 }
 // The model and text of the last pre-2008 row, so that later pieces of the same text are appended.
 private SourceObjectModel lastProcedure;
 /// <summary>
 /// Holds the text joined so far for lastProcedure, not just the newest chunk.
 /// </summary>
 private string lastDefinition;
 /// <summary>
 /// Sets the definition on the model found by procedure name and schema. Rows whose model is not
 /// found are skipped, so this reader only adds text to procedures already registered.
 /// </summary>
 public override
     void Read(
     IDataReader
         data ) {
   string procedureSchema = data.GetString(data.GetOrdinal("schema_name"));
   string procedureName = data.GetString(data.GetOrdinal("procedure_name"));

   // GetModel takes the name first and the schema second. A model that is not a SourceObjectModel
   // is treated the same as one that is missing.
   SourceObjectModel procedure = GetModel(procedureName, procedureSchema) as
      SourceObjectModel;
   if (procedure != null)
   {
      string definition = data.GetString(data.GetOrdinal("definition"));
      // Chunks are joined only in the pre-2008 path, because only that query returns several rows
      // for one procedure.
      if (!IsAzureSqlDB() && !Is2008())
      {
         // Only the first numbered body is kept here, since numbers 2 and above are read by
         // ProcedureNumberedBodiesReader. A number of 0 or 1 passes.
         if (Convert.ToInt32(data.GetValue(data.GetOrdinal("procedure_number"))) > 1)
            return;
         // The check is by reference and works because chunks of the same procedure arrive in a
         // row. For chunks "CREATE PROC" and " AS ..." of dbo.P, the second row finds
         // lastProcedure equal to dbo.P and stores "CREATE PROC AS ...".
         if (procedure == lastProcedure)
            definition = lastDefinition + definition;
         // Both fields are updated on every accepted row, so a new procedure starts a new text
         // instead of extending the last one.
         lastProcedure = procedure;
         lastDefinition = definition;
      }
      // The text is stored again for each chunk. Each call overwrites the last, so the model ends
      // up holding the whole joined text.
      procedure.SetCachedString(5, definition,
         GetFullNameMode());
   }
 }
}

    /// <summary>
    /// Creates one SqlProcedureModel per procedure and registers it under its schema. Before 2008
    /// it uses dbo.sysobjects with status bit flags. From 2008 on, Azure SQL Database uses a sys
    /// catalog query without assembly joins, and other servers use a cached query with an is_2014
    /// section and CLR assembly columns for type PC. The Azure text is chosen only when Is2008() is
    /// also true.
    /// </summary>
    internal class ProceduresReader : SqlSchemaModelReader { public ProceduresReader(): base(
                                                   "Procedures") { } public
    override
    string
    GetQuery(
    string name) { string sql =
       "SELECT\r\n"
       + "  sp.name AS routine_name,\r\n"
       + "  ssp.name AS schema_name,\r\n"
       + "  sp.crdate AS create_date,\r\n"
       + "  sp.refdate AS modify_date,\r\n"
       + "  sp.crdate AS create_date,\r\n"
       + "  RTRIM(sp.xtype) AS type,\r\n"
       + "  NULL AS routine_definition,\r\n"
       + "  sp.id AS object_id,\r\n"
       + "  OBJECTPROPERTY(sp.id, 'IsEncrypted') encrypted,\r\n"
       + "  CAST(sp.status & 1073741824 AS bit) AS uses_quoted_identifier,\r\n"
       + "  CAST(sp.status & 536870912 AS bit) AS uses_ansi_nulls,\r\n"
       + "  CAST(sp.status & 4 AS bit) AS is_recompiled,\r\n"
       + "  sp.uid AS principal_id\r\n"
       + "FROM\r\n"
       + "  dbo.sysobjects AS sp\r\n"
       + "INNER JOIN\r\n"
       + "  dbo.sysusers AS ssp\r\n"
       + "  ON ssp.uid = sp.uid\r\n"
       + "WHERE\r\n"
       + "  RTRIM(sp.xtype) IN ('P', 'RF') AND sp.status >= 0\r\n"
       + "ORDER BY\r\n"
       + "  schema_name,\r\n"
       + "  routine_name"; sql = !Is2008() ?
        sql :
        IsAzureSqlDB() ?
        "SELECT\r\n"
        + "  p.object_id AS object_id,\r\n"
        + "  p.name AS routine_name,\r\n"
        + "  s.name AS schema_name,\r\n"
        + "  p.create_date,\r\n"
        + "  p.modify_date,\r\n"
        + "  RTRIM(p.type) AS type,\r\n"
        + "  sm.is_recompiled,\r\n"
        + "  sm.uses_quoted_identifier,\r\n"
        + "  sm.uses_ansi_nulls,\r\n"
        + "  sm.uses_native_compilation,\r\n"
        + "  sm.is_schema_bound,\r\n"
        + "  p.object_id,\r\n"
        + "  COALESCE(OBJECTPROPERTY(p.object_id, 'IsEncrypted'), CAST(0 AS bit)) encrypted,\r\n"
        + "  NULL AS assembly_name,\r\n"
        + "  NULL AS assembly_class,\r\n"
        + "  NULL AS assembly_method,\r\n"
        + "  NULL AS execute_as_principal_id,\r\n"
        + "  o.principal_id AS principal_id,\r\n"
        + "  dp.name AS execute_as,\r\n"
        + "  dp1.name AS principal_name\r\n"
        + "FROM\r\n"
        + "  sys.procedures AS p\r\n"
        + "LEFT JOIN \r\n"
        + "  sys.schemas AS s\r\n"
        + "  ON p.schema_id = s.schema_id\r\n"
        + "LEFT JOIN\r\n"
        + "  sys.sql_modules AS sm\r\n"
        + "  ON p.object_id = sm.object_id\r\n"
        + "LEFT JOIN\r\n"
        + "  sys.objects AS o\r\n"
        + "  ON sm.object_id = o.object_id\r\n"
        + "LEFT JOIN\r\n"
        + "  sys.database_principals AS dp\r\n"
        + "  ON sm.execute_as_principal_id = dp.principal_id\r\n"
        + "LEFT JOIN\r\n"
        + "  sys.database_principals dp1\r\n"
        + "  ON dp1.principal_id = o.principal_id\r\n"
        + "WHERE\r\n"
        + "  (CAST(CASE WHEN p.is_ms_shipped = 1 then 1 ELSE 0 END AS bit)=0)\r\n"
        + "ORDER BY\r\n"
        + "  schema_name,\r\n"
        + "  routine_name" :
        GetQueryFromCache(
           "SELECT\r\n"
           + "  p.name AS routine_name,\r\n"
           + "  s.name AS schema_name,\r\n"
           + "  p.create_date,\r\n"
           + "  p.modify_date,\r\n"
           + "  RTRIM(p.type) AS type,\r\n"
           + "  sm.is_recompiled,\r\n"
           + "  sm.uses_quoted_identifier,\r\n"
           + "  sm.uses_ansi_nulls,\r\n"
           + "  p.object_id,\r\n"
           + "#if(is_2014)#\r\n"
           + "  sm.uses_native_compilation,\r\n"
           + "  sm.is_schema_bound,\r\n"
           + "#endif#\r\n"
           + "  COALESCE(OBJECTPROPERTY(p.object_id, 'IsEncrypted'), CAST(0 AS bit)) encrypted,\r\n"
           + "  CASE WHEN p.type = 'PC' THEN a.name ELSE NULL END AS assembly_name,\r\n"
           + "  CASE WHEN p.type = 'PC' THEN am.assembly_class ELSE NULL END AS assembly_class,\r\n"
           + "  CASE WHEN p.type = 'PC' THEN am.assembly_method ELSE NULL END AS assembly_method,\r\n"
           + "  CASE WHEN p.type = 'PC' THEN am.execute_as_principal_id ELSE sm.execute_as_principal_id END AS execute_as_principal_id,\r\n"
           + "  o.principal_id AS principal_id,\r\n"
           + "  dp.name AS execute_as,\r\n"
           + "  dp1.name AS principal_name\r\n"
           + "FROM\r\n"
           + "  sys.procedures AS p\r\n"
           + "LEFT JOIN\r\n"
           + "  sys.schemas AS s\r\n"
           + "  ON p.schema_id = s.schema_id\r\n"
           + "LEFT JOIN\r\n"
           + "  sys.sql_modules AS sm\r\n"
           + "  ON p.object_id = sm.object_id\r\n"
           + "LEFT JOIN\r\n"
           + "  sys.assembly_modules AS am\r\n"
           + "  ON p.object_id = am.object_id\r\n"
           + "LEFT JOIN\r\n"
           + "  sys.assemblies AS a\r\n"
           + "  ON a.assembly_id = am.assembly_id\r\n"
           + "LEFT JOIN\r\n"
           + "  sys.objects AS o\r\n"
           + "  ON sm.object_id = o.object_id\r\n"
           + "LEFT JOIN\r\n"
           + "  sys.database_principals AS dp\r\n"
           + "  ON sm.execute_as_principal_id = dp.principal_id OR am.execute_as_principal_id = dp.principal_id\r\n"
           + "LEFT JOIN\r\n"
           + "  sys.database_principals dp1\r\n"
           + "  ON dp1.principal_id = o.principal_id\r\n"
           + "WHERE\r\n"
           + "  (CAST(CASE  WHEN p.is_ms_shipped = 1 then 1\r\n"
           + "            WHEN (SELECT major_id FROM sys.extended_properties WHERE\r\n"
           + "                  major_id = p.object_id AND minor_id = 0 AND class = 1 AND\r\n"
           + "                  name = 'microsoft_database_tools_support') IS NOT NULL THEN 1\r\n"
           + "            ELSE 0 END AS bit)=0)\r\n"
           + "ORDER BY\r\n"
           + "  schema_name,\r\n"
           + "  routine_name", CreateIs2014Parameter());
      // sql holds the text for the current server by now, whether it is the raw pre-2008 text, the
      // Azure text or the cached result.
      return sql;
 }

 /// <summary>
 /// Reads the columns common to all query forms, then branches on the object type and on server
 /// features.
 /// </summary>
 public override void Read(IDataReader data )
 {
  SqlProcedureModel procedure = new SqlProcedureModel(
      new ObjectModelName(Context.NameConverter), GetCachedStrings() );

  // The schema name is not set on the model. It is passed to AddModel at the end.
  string schemaName = data.GetString( data.GetOrdinal( "schema_name" ) );

  procedure.Name = data.GetString( data.GetOrdinal( "routine_name" ) );
  // A null date becomes DateTime.MinValue, and the two setting flags below default to true.
  procedure.CreateDate = data.GetSafe( "create_date", DateTime.MinValue );
  procedure.ModifyDate = data.GetSafe( "modify_date", DateTime.MinValue );
  procedure.AnsiQuotes = data.GetSafe( "uses_quoted_identifier", true );
  procedure.AnsiNulls = data.GetSafe( "uses_ansi_nulls", true );
  procedure.IsEncrypted = data.GetSafe<bool>( "encrypted" );

  // The catalog object_id is kept as a long in property 255. A null value stores -1.
  procedure.Properties.SetProperty<long>( 255, data.GetSafe( "object_id", -1 ) );

  string objectType = data.GetString( data.GetOrdinal( "type" ) );
  // P and RF are procedures written in T-SQL and only they get the recompile flag. Any other type,
  // such as PC in the 2008 query, is handled as a CLR procedure.
  if( objectType == "P" || objectType == "RF" )
  {
   procedure.Recompile = data.GetSafe( "is_recompiled", false );
  }
  else
  {
   // A CLR procedure gets a StorageRead reference to the assembly named in assembly_name.
   AddCreateReference( procedure, DbObjectType.Assembly, DbObjectReferenceType.StorageRead, data, "assembly_name" );

   // Null class or method names become empty strings, so EntityName always holds two entries, the
   // class first and then the method.
   string assemblyClassName = data.GetSafe<string>( "assembly_class", string.Empty );
   string assemblyMethodName = data.GetSafe<string>( "assembly_method", string.Empty );

   procedure.EntityName = new List<string>
   {
    assemblyClassName,
    assemblyMethodName
   };
  }

  // The execute-as and owner columns are read only from 2008 on. The pre-2008 query returns
  // principal_id but not these columns.
  if( Is2008() )
  {
   int userId = data.GetSafe( "execute_as_principal_id", -1 );
   // The code maps an execute_as_principal_id of -2 to the literal OWNER. Any other value,
   // including the -1 default for null, takes the principal name in execute_as, which may be null.
   procedure.ExecuteAs = userId == -2 ? "OWNER" : data.GetSafe<string>( "execute_as" );
   // The owner becomes an Owner reference to the user named in principal_name.
   AddCreateReference( procedure, DbObjectType.User, DbObjectReferenceType.Owner, data, "principal_name" );
  }

  // These flags are read only when the current environment reports SupportsNativeCompilation,
  // which matches the columns added by the is_2014 section or present in the Azure text.
  if( ( ( Devart.SytaTor.IPropertyProvider )GetCurrentEnvironment() ).IsPropertySupported( "SupportsNativeCompilation") )
  {
   procedure.IsNativeCompilation = data.GetSafe( "uses_native_compilation", false );
   procedure.IsSchemaBound = data.GetSafe( "is_schema_bound", false );
  }

  // RF marks a replication filter procedure, so ForReplication is true only for that type.
  procedure.ForReplication = objectType == "RF";

  // The model is added under its schema, with null as the third argument.
  AddModel( procedure, schemaName, null );
 }
}

    /// <summary>
    /// Builds one queue model per user-defined row of sys.service_queues. Its query is cached with
    /// an is_2008R2 parameter, and that parameter decides whether the poison-message column
    /// appears. The filegroup is found through the queue's internal table and the index with
    /// index_id below 2.
    /// </summary>
    internal class QueueReader : SqlSchemaModelReader { public QueueReader(): base(
                                                 "Queue") { } public override
    string GetQuery(
    string name) { return GetQueryFromCache(
                         "SELECT\r\n"
                         + "  q.name,\r\n"
                         + "  q.is_enqueue_enabled,\r\n"
                         + "  q.is_receive_enabled,\r\n"
                         + "  q.is_retention_enabled,\r\n"
                         + "  q.max_readers,\r\n"
                         + "  q.is_activation_enabled,\r\n"
                         + "  q.activation_procedure,\r\n"
                         + "#if(is_2008R2)#\r\n"
                         + "  q.is_poison_message_handling_enabled,\r\n"
                         + "#endif#\r\n"
                         + "  CASE WHEN q.execute_as_principal_id = -2 THEN 'OWNER' ELSE p.name END AS execution_user_name,\r\n"
                         + "  s.name AS schema_name,\r\n"
                         + "  fg.name AS filegroup_name,\r\n"
                         + "  fg.is_default\r\n"
                         + "FROM sys.service_queues AS q\r\n"
                         + "INNER JOIN sys.schemas AS s\r\n"
                         + "  ON q.schema_id = s.schema_id\r\n"
                         + "LEFT JOIN sys.database_principals AS p\r\n"
                         + "  ON q.execute_as_principal_id = p.principal_id\r\n"
                         + "LEFT JOIN sys.database_principals pr\r\n"
                         + "  ON pr.principal_id = q.principal_id\r\n"
                         + "LEFT JOIN sys.data_spaces ds\r\n"
                         + "  ON q.object_id = ds.data_space_id\r\n"
                         + "LEFT JOIN sys.internal_tables AS it\r\n"
                         + "  ON q.object_id = it.parent_object_id\r\n"
                         + "LEFT JOIN sys.indexes AS ind\r\n"
                         + "  ON ind.object_id = it.object_id and ind.index_id < 2\r\n"
                         + "LEFT JOIN sys.filegroups AS fg\r\n"
                         + "  ON fg.data_space_id = ind.data_space_id\r\n"
                         + "WHERE q.is_ms_shipped = 0\r\n"
                         + "ORDER BY q.object_id", CreateIs2008R2Parameter()
                      );
 } public override
     void
     Read(
     IDataReader
         data ) {
   // The queue model gets the same name-converter and cached-string setup as the procedure models.
   SqlQueueModel queue = new SqlQueueModel(
      new ObjectModelName(Context.NameConverter), GetCachedStrings() );

   // QueueStatus comes from is_enqueue_enabled.
   queue.QueueStatus = data.GetBoolean( data.GetOrdinal( "is_enqueue_enabled" ) );
   queue.Retention = data.GetBoolean( data.GetOrdinal( "is_retention_enabled" ) );
   queue.MaxQueueReaders = data.GetInt32( data.GetOrdinal( "max_readers" ) );
   queue.ActivationStatus = data.GetBoolean( data.GetOrdinal( "is_activation_enabled" ) );
   // Reading this column must stay under the same Is2008R2 check as the #if(is_2008R2)# section in
   // the query, or GetOrdinal would ask for a column the result lacks.
   if (Is2008R2())
    queue.PoisonMessageHandling = data.GetBoolean(data.GetOrdinal("is_poison_message_handling_enabled"));
   // The query has already turned principal id -2 into OWNER, so a null here means no execute-as
   // principal was joined.
   queue.ExecuteAs = data.GetSafe<string>("execution_user_name");
   queue.Name = data.GetString( data.GetOrdinal( "name" ) );

   string activationProcedureName = data.GetSafe<string>(
      "activation_procedure" );

   if (!string.IsNullOrEmpty( activationProcedureName ))
   {
    // activation_procedure is a multipart name. The last two parts are taken as the schema and
    // the procedure, which is tied to the queue. An empty value adds no reference.
    string[] values = Context.NameConverter.Split( activationProcedureName, true, false );
    // If Split returns db, dbo and Activate, Length is 3, so index 1 gives the schema dbo and
    // index 2 gives the procedure Activate. A value that splits into fewer than two parts has no
    // schema entry to index.
    queue.AddReference(CreateExpectedObjectReference(values[ values.Length - 2 ], values[ values.Length - 1 ],
       DbObjectType.Procedure, DbObjectReferenceType.TiedObject) );
   }

   // The filegroup is added as a Location reference by name alone, with no schema.
   queue.AddReference( CreateObjectReference(
                            data.GetString(data.GetOrdinal("filegroup_name")),
                            DbObjectType.FileGroup,
                            DbObjectReferenceType.Location) );

   string schemaName = data.GetString(data.GetOrdinal("schema_name") );

   // Like procedures, the queue is added under its schema, with null as the third argument.
   AddModel( queue, schemaName, null );
 }
}

}
