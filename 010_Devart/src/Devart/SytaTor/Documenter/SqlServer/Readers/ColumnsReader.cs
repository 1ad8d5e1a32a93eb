/*
 * Builds the column query for one owner object type and turns each result row into a
 * SqlColumnModel attached to its owner. BuildQuery picks one of three SQL texts. The first is a
 * pre-2005 text over the dbo.sys* tables. The other two are sys.columns texts whose #if blocks
 * PreprocessQuery resolves from server flags; the one for master, tempdb, model and msdb keeps
 * shipped objects. Read pulls the columns back behind the same version and capability checks, so
 * each check in Read must match the block that emits its column. FindOwner moves the columns of a
 * table-valued function onto the function's return-table type.
 */
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.Shell;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace Devart.SytaTor.Documenter.SqlServer.Readers
{
  /// <summary>
  /// Reads the columns of objects of the type given to the constructor; subclasses can read more
  /// per row through ReadAdditional.
  /// </summary>
  internal class ColumnsReader : ObjectMembersReader
  {
    /// <summary>
    /// Database names, all lower case, for which the sys.columns query keeps Microsoft-shipped
    /// objects; BuildQuery compares the lowered schema argument against them.
    /// </summary>
    private string[] systemDatabases = new string[] { "master", "tempdb", "model", "msdb" };

    /// <summary>
    /// The object type goes to the base reader, and its name forms the caption, e.g. "Columns of
    /// Table".
    /// </summary>
    public ColumnsReader(DbObjectType objectType)
      : base(objectType, "Columns of " + objectType.ToString())
    {
    }

    /// <summary>
    /// Returns SQL whose {0} placeholder is filled with the owner type's codes at the end; on 2005
    /// and later the schema argument only chooses between the two sys.columns variants, and before
    /// that it is ignored.
    /// </summary>
    public override string BuildQuery(string schema)
    {
      string query;

      // Fallback for servers before 2005, built on syscolumns, sysobjects, sysusers, systypes and
      // sysindexes. Bit tests such as status & 128 give is_identity, and index status bits give
      // the unique and primary-key markers. It has no default, xml, filestream or later-version
      // columns, which is why Read reads those only behind version checks.
      query = "SELECT\r\n  stbl.name AS schema_name,\r\n  o.name AS object_name,\r\n  result_objects.name AS column_name,\r\n  result_objects.xprec AS type_precision,\r\n  result_objects.scale AS type_scale,\r\n  " +
       "CAST(CASE WHEN baset.name IN ('char', 'varchar', 'binary', 'varbinary', 'nchar', 'nvarchar') THEN result_objects.prec ELSE result_objects.length END AS int) AS type_length,\r\n  result_objects.isnullab" +
       "le AS is_nullable,\r\n  result_objects.collation,\r\n  CAST(result_objects.colstat & 2 AS bit) AS is_rowguidcol,\r\n  CAST(result_objects.colstat & 8 AS bit) AS is_not_for_replication,\r" +
       "\n  CAST(result_objects.status & 128 AS bit) AS is_identity,\r\n  COALESCE(baset.name, utypes.name) AS type_name,\r\n  utypes.name AS user_type,\r\n  s.name AS type_sche" +
       "ma_name,\r\n  CAST((CASE WHEN utypes.xusertype > 256 OR utypes.name = 'sysname' THEN 1 ELSE 0 END) AS bit) AS is_user_defined,\r\n  result_objects.domain AS rule_object_id,\r" +
       "\n  rules.name AS rule_name,\r\n  rule_schema.name AS rule_schema_name,\r\n  CASE COLUMNPROPERTY(result_objects.id, result_objects.name, 'IsIdentity') WHEN 1 THEN IDENT_SEED(QUOTENAME(stbl.name) + '." +
       "' + QUOTENAME(o.name)) ELSE 0 END AS identity_seed,\r\n  CASE COLUMNPROPERTY(result_objects.id, result_objects.name, 'IsIdentity') WHEN 1 THEN IDENT_INCR(QUOTENAME(stbl.name) + '.' + QUOT" +
       "ENAME(o.name)) ELSE 0 END AS identity_increment,\r\n  result_objects.iscomputed AS is_computed,\r\n  com.text AS computed_text,\r\n  CASE WHEN indexes.is_unique = 0 OR in" +
       "dexes.is_unique IS NULL THEN 0 ELSE 1 END is_unique,\r\n  CASE WHEN indexes.is_primary_key = 0 OR indexes.is_primary_key IS NULL THEN 0 ELSE 1 END is_primary_key\r\nFROM dbo.sysco" +
       "lumns AS result_objects\r\n  INNER JOIN dbo.sysobjects AS o\r\n    ON o.id = result_objects.id\r\n  INNER JOIN dbo.sysusers AS stbl\r\n    ON stbl.uid = o.uid\r\n  LEFT JOIN db" +
       "o.sysobjects AS rules\r\n    ON rules.id = result_objects.domain\r\n  LEFT JOIN dbo.sysusers AS rule_schema\r\n    ON rules.uid = rule_schema.uid\r\n  LEFT OUTER JOIN dbo.systyp" +
       "es AS utypes\r\n    ON utypes.xusertype = result_objects.xusertype \r\n  LEFT OUTER JOIN dbo.systypes AS baset\r\n    ON baset.xusertype = result_objects.xtype AND baset.xuserty" +
       "pe = baset.xtype\r\n  LEFT OUTER JOIN dbo.syscomments AS com\r\n    ON com.id = result_objects.id AND com.number = result_objects.colid\r\n  INNER JOIN dbo.sysusers AS s\r\n    " +
       "ON utypes.uid = s.uid\r\n  LEFT JOIN (\r\n    SELECT i.id, ik.colid,\r\n      COUNT(CASE WHEN i.status & 2 > 0 OR i.status & 4096 > 0 THEN 1 ELSE NULL END) is_unique,\r\n      COUNT(CASE WHEN" +
       " status & 2048 > 0 THEN 1 ELSE NULL END) is_primary_key\r\n    FROM (SELECT * FROM dbo.sysindexes WHERE status & 2 > 0 OR status & 2048 > 0 OR status & 4096 > 0) i\r\n    JOIN dbo.sys" +
       "indexkeys ik ON ik.id = i.id AND ik.indid = i.indid\r\n    GROUP BY i.id, ik.colid\r\n  ) indexes\r\n    ON indexes.id = result_objects.id AND indexes.colid = resu" +
       "lt_objects.colid\r\nWHERE RTRIM(o.type) IN ({0}) AND OBJECTPROPERTY(result_objects.id, N'IsMSShipped') = 0\r\nORDER BY stbl.name, o.name, result_objects.colid";

      // On 2005 and later the fallback text is replaced by one of the sys.columns queries.
      if (IsSql2005OrHigher())
      {
        // The key must match the #if(is_TemporalTableSupported)# marker in the SQL. The same
        // SupportsTemporalTables check guards the read of generated_always_type in Read, so the
        // two must change together.
        KeyValuePair<string, object> temporalCondition = new KeyValuePair<string, object>("is_TemporalTableSupported", GetServerProperties().IsPropertySupported("SupportsTemporalTables"));

        // schema must not be null here, since it is lowered before the lookup; a value such as
        // "MSDB" matches and picks the variant without the is_ms_shipped filter.
        if (systemDatabases.Contains(schema.ToLowerInvariant()))
        {
          // Variant for system databases. It has the same column list as the other branch but no
          // o.is_ms_shipped = 0 filter, and its CEK and sensitivity parts are not wrapped in the
          // Azure Synapse exclusion. type_length halves nchar and nvarchar byte lengths:
          // nvarchar(50) with max_length 100 becomes 50, while -1 for max is kept.
          query = PreprocessQuery("SELECT\r\n    schemas.name AS schema_name\r\n  , o.name AS object_name\r\n  , c.name AS column_name\r\n  , c.collation_name AS collation\r\n  , c.precisi" +
           "on AS type_precision\r\n  , c.scale AS type_scale\r\n  , CAST(CASE WHEN TYPE_NAME(c.system_type_id) IN ('nchar', 'nvarchar') AND c.max_length != -1 THEN c.max_length / 2 ELSE c.max_l" +
           "ength END AS int) AS type_length\r\n#if(!is_azure_synapse)#\r\n  , x.name AS xml_schema_collection\r\n  , SCHEMA_NAME(x.schema_id) AS xml_schema_collection_schema" +
           "\r\n#endif#\r\n  , c.is_xml_document\r\n  , c.is_filestream\r\n  , c.is_nullable\r\n  , c.is_rowguidcol\r\n  , ISNULL(i.is_not_for_replication, 0) AS is_not_for_replication\r\n  , c.is" +
           "_identity\r\n  , ISNULL(TYPE_NAME(c.system_type_id), t.name) AS type_name\r\n  , t.name AS user_type\r\n  , s.name AS type_schema_name\r\n  , CASE WHEN t.name = 'sysname'" +
           " THEN 1 ELSE t.is_user_defined END AS is_user_defined\r\n  , r.name AS rule_name\r\n  , SCHEMA_NAME(r.schema_id) AS rule_schema_name\r\n  , CASE WHEN dc.name IS NULL AND defaults.name" +
           " IS NOT NULL THEN 1 ELSE 0 END AS is_bound_default\r\n  , COALESCE(dc.name, defaults.name) AS default_name\r\n  , SCHEMA_NAME(defaults.schema_id) AS default_schema_name" +
           "\r\n  , i.seed_value AS identity_seed\r\n  , i.increment_value AS identity_increment\r\n  , c.is_computed\r\n  , com.is_persisted\r\n  , com.definition AS computed_text\r\n " +
           " , ISNULL(ix.is_primary_key, 0) AS is_primary_key\r\n#if(is_2008)#\r\n  , c.is_sparse\r\n  , c.is_column_set AS is_xml_column_set\r\n#endif#\r\n#if(is_TemporalTableSupported)#\r\n " +
           " , c.generated_always_type\r\n#endif#\r\n#if(is_2016)#\r\n  , ISNULL(c.encryption_type, 0) AS encryption_type\r\n  , cek.name AS CEK\r\n  , c.encryption_algorithm_name\r\n " +
           " , mc.masking_function\r\n#endif#\r\n#if(is_2019||is_azure)#\r\n  , COALESCE(CAST(sc.rank AS tinyint), CASE WHEN sc.class IS NOT NULL THEN 255 ELSE NULL END) AS sensitivity_ra" +
           "nk\r\n  , sc.label\r\n  , sc.label_id\r\n  , sc.information_type\r\n  , sc.information_type_id\r\n#endif#\r\nFROM sys.columns c\r\n  INNER JOIN sys.object" +
           "s o ON o.object_id = c.object_id\r\n  INNER JOIN sys.schemas schemas ON o.schema_id = schemas.schema_id\r\n  LEFT JOIN sys.types t ON c.user_type_id = t.user_type_id\r\n#if(!i" +
           "s_azure_synapse)#\r\n  LEFT JOIN sys.xml_schema_collections x ON c.xml_collection_id = x.xml_collection_id\r\n#endif#\r\n  LEFT JOIN sys.objects r ON r.object_id = c.rul" +
           "e_object_id\r\n  LEFT JOIN sys.default_constraints dc ON c.default_object_id = dc.object_id AND c.column_id = dc.parent_column_id\r\n  LEFT JOIN sys.objects AS defaults O" +
           "N c.default_object_id = defaults.object_id AND defaults.parent_object_id = 0\r\n  LEFT JOIN sys.computed_columns com ON com.column_id = c.column_id AND com.object_id = c.obj" +
           "ect_id\r\n  LEFT JOIN sys.schemas s ON t.schema_id = s.schema_id\r\n  LEFT JOIN sys.identity_columns i ON i.object_id = c.object_id AND i.column_id = c.column_id" +
           "\r\n#if(is_2016||is_azure&&is_2014)#\r\n  LEFT JOIN sys.masked_columns mc ON mc.object_id = c.object_id AND mc.column_id = c.column_id\r\n  LEFT JOIN sys.column_encryptio" +
           "n_keys cek ON cek.column_encryption_key_id = c.column_encryption_key_id\r\n#endif#\r\n#if(is_2019||is_azure)#\r\n  LEFT JOIN sys.sensitivity_classifications sc ON sc" +
           ".major_id = c.object_id AND sc.minor_id = c.column_id\r\n#endif#\r\n  LEFT JOIN (\r\n    SELECT\r\n        ic.object_id\r\n      , ic.column_id\r\n      , COUNT(i.is_unique" +
           ") AS is_unique\r\n      , COUNT(CASE WHEN i.is_primary_key = 1 THEN 1 ELSE NULL END) AS is_primary_key\r\n    FROM (SELECT * FROM sys.indexes WHERE is_unique = 1 AND index_id > 0 AND is_hypothetical = 0) i\r\n " +
           "     INNER JOIN sys.index_columns ic ON i.object_id = ic.object_id AND i.index_id = ic.index_id\r\n    GROUP BY ic.object_id, ic.column_id\r\n  ) ix ON ix.object_" +
           "id = c.object_id AND ix.column_id = c.column_id\r\nWHERE RTRIM(o.type) IN ({0})\r\nORDER BY schemas.name, o.name, c.column_id",
           new KeyValuePair<string, object>[] { temporalCondition, GetAzureSynapseCondition(), GetSql2008Condition(), GetSql2016Condition(), GetSql2019Condition(), GetAzureCondition() });
        }
        else
        {
          // Variant for user databases. It filters out shipped objects and leaves out the column
          // encryption key and sensitivity classification parts on Azure Synapse; Read skips the
          // CEK column under the same IsAzureSynapse test.
          query = PreprocessQuery("SELECT\r\n    schemas.name AS schema_name\r\n  , o.name AS object_name\r\n  , c.name AS column_name\r\n  , c.collation_name AS collation\r\n " +
           " , c.precision AS type_precision\r\n  , c.scale AS type_scale\r\n  , CAST(CASE WHEN TYPE_NAME(c.system_type_id) IN ('nchar', 'nvarchar') AND c.max_length != -1 THEN c.max_len" +
           "gth / 2 ELSE c.max_length END AS int) AS type_length\r\n#if(!is_azure_synapse)#\r\n  , x.name AS xml_schema_collection\r\n  , SCHEMA_NAME(x.schema_id) AS xml_schema_co" +
           "llection_schema\r\n#endif#\r\n  , c.is_xml_document\r\n  , c.is_filestream\r\n  , c.is_nullable\r\n  , c.is_rowguidcol\r\n  , ISNULL(i.is_not_for_replication, 0) AS is_not_f" +
           "or_replication\r\n  , c.is_identity\r\n  , ISNULL(TYPE_NAME(c.system_type_id), t.name) AS type_name\r\n  , t.name AS user_type\r\n  , s.name AS type_schema_name\r\n  , CA" +
           "SE WHEN t.name = 'sysname' THEN 1 ELSE t.is_user_defined END AS is_user_defined\r\n  , r.name AS rule_name\r\n  , SCHEMA_NAME(r.schema_id) AS rule_schema_name\r\n  , CAS" +
           "E WHEN dc.name IS NULL AND defaults.name IS NOT NULL THEN 1 ELSE 0 END AS is_bound_default\r\n  , COALESCE(dc.name, defaults.name) AS default_name\r\n  , SCHEMA_NAME(def" +
           "aults.schema_id) AS default_schema_name\r\n  , i.seed_value AS identity_seed\r\n  , i.increment_value AS identity_increment\r\n  , c.is_computed\r\n  , com.is_persisted" +
           "\r\n  , com.definition AS computed_text\r\n  , ISNULL(ix.is_primary_key, 0) AS is_primary_key\r\n#if(is_2008)#\r\n  , c.is_sparse\r\n  , c.is_column_set AS is_xml_column_set" +
           "\r\n#endif#\r\n#if(is_TemporalTableSupported)#\r\n  , c.generated_always_type\r\n#endif#\r\n#if(is_2016)#\r\n  , ISNULL(c.encryption_type, 0) AS encryption_type\r\n#i" +
           "f(!is_azure_synapse)#\r\n  , cek.name AS CEK\r\n#endif#\r\n  , c.encryption_algorithm_name\r\n  , mc.masking_function\r\n#endif#\r\n#if(is_2019||is_azure&&!is_azure_s" +
           "ynapse)#\r\n  , COALESCE(CAST(sc.rank AS tinyint), CASE WHEN sc.class IS NOT NULL THEN 255 ELSE NULL END) AS sensitivity_rank\r\n  , sc.label\r\n  , sc.label_id\r\n  , s" +
           "c.information_type\r\n  , sc.information_type_id\r\n#endif#\r\nFROM sys.columns c\r\n  INNER JOIN sys.objects o ON o.object_id = c.object_id\r\n  INNER JOIN sys.schemas sc" +
           "hemas ON o.schema_id = schemas.schema_id\r\n  LEFT JOIN sys.types t ON c.user_type_id = t.user_type_id\r\n#if(!is_azure_synapse)#\r\n  LEFT JOIN sys.xml_schema_collection" +
           "s x ON c.xml_collection_id = x.xml_collection_id\r\n#endif#\r\n  LEFT JOIN sys.objects r ON r.object_id = c.rule_object_id\r\n  LEFT JOIN sys.default_constraints dc ON c." +
           "default_object_id = dc.object_id AND c.column_id = dc.parent_column_id\r\n  LEFT JOIN sys.objects AS defaults ON c.default_object_id = defaults.object_id AND defaults.par" +
           "ent_object_id = 0\r\n  LEFT JOIN sys.computed_columns com ON com.column_id = c.column_id AND com.object_id = c.object_id\r\n  LEFT JOIN sys.schemas s ON t.schema_id =" +
           " s.schema_id\r\n  LEFT JOIN sys.identity_columns i ON i.object_id = c.object_id AND i.column_id = c.column_id\r\n#if(is_2016||is_azure&&is_2014)#\r\n  LEFT JOIN sys.masked_co" +
           "lumns mc ON mc.object_id = c.object_id AND mc.column_id = c.column_id\r\n#if(!is_azure_synapse)#\r\n  LEFT JOIN sys.column_encryption_keys cek ON cek.column_encryption_ke" +
           "y_id = c.column_encryption_key_id\r\n#endif#\r\n#endif#\r\n#if(is_2019||is_azure&&!is_azure_synapse)#\r\n  LEFT JOIN sys.sensitivity_classifications sc ON sc.major_id = c" +
           ".object_id AND sc.minor_id = c.column_id\r\n#endif#\r\n  LEFT JOIN (\r\n    SELECT\r\n        ic.object_id\r\n      , ic.column_id\r\n      , COUNT(i.is_unique) AS is_unique\r\n  " +
           "    , COUNT(CASE WHEN i.is_primary_key = 1 THEN 1 ELSE NULL END) AS is_primary_key\r\n    FROM (SELECT * FROM sys.indexes WHERE is_unique = 1 AND index_id > 0 AND is_hypothetical = 0) i\r\n      IN" +
           "NER JOIN sys.index_columns ic ON i.object_id = ic.object_id AND i.index_id = ic.index_id\r\n    GROUP BY ic.object_id, ic.column_id\r\n  ) ix ON ix.object_id = c.object" +
           "_id AND ix.column_id = c.column_id\r\nWHERE RTRIM(o.type) IN ({0}) AND o.is_ms_shipped = 0\r\nORDER BY schemas.name, o.name, c.column_id",
           new KeyValuePair<string, object>[] { temporalCondition, GetAzureSynapseCondition(), GetSql2008Condition(), GetSql2016Condition(), GetSql2019Condition(), GetAzureCondition() });
        }
      }

      // string.Format runs over the whole SQL text, so any literal brace added to a query must be
      // doubled; {0} becomes the owner type's codes in the o.type IN list.
      return string.Format(query, BaseObjectType.GetTypeCodes(OwnerType));
    }

    /// <summary>
    /// Maps one result row to a column model. Every name read here must exist in whichever query
    /// BuildQuery chose, so each column that only some variants emit is read behind the matching
    /// version or capability check.
    /// </summary>
    public override void Read(IDataReader reader)
    {
      // The name starts as null and is set from column_name below.
      SqlColumnModel sqlColumnModel = new SqlColumnModel(new ObjectModelName(Context.NameConverter, null), CreateModelContext());
      string schemaName = reader.GetString(reader.GetOrdinal("schema_name"));
      string objectName = reader.GetString(reader.GetOrdinal("object_name"));
      sqlColumnModel.Name = reader.GetString(reader.GetOrdinal("column_name"));
      sqlColumnModel.DataType = ReadDataType(reader, "user_type", !IsAzureSynapse);
      sqlColumnModel.Nullable = reader.GetBoolean(reader.GetOrdinal("is_nullable"));
      sqlColumnModel.IsRowguidcol = reader.GetBoolean(reader.GetOrdinal("is_rowguidcol"));
      sqlColumnModel.IsIdentity = reader.GetBoolean(reader.GetOrdinal("is_identity"));
      // is_primary_key is a count (an int), so it is converted rather than read as a bit.
      sqlColumnModel.IsPrimary = ReaderHelper.GetValue<bool>(reader, "is_primary_key", false);
      // Seed and increment stay unset for non-identity columns; the legacy query returns 0 for
      // them, but those values are never read. The long values are widened to decimal, with null
      // as the fallback.
      if (sqlColumnModel.IsIdentity)
      {
        sqlColumnModel.IdentityIncrement = (Decimal?) ReaderHelper.GetValue<long?>(reader, "identity_increment", new long?());
        sqlColumnModel.IdentitySeed = (Decimal?) ReaderHelper.GetValue<long?>(reader, "identity_seed", new long?());
      }
      // rule_name comes from a left join to the rule object; a reference, qualified with
      // rule_schema_name, is made only when a name is present.
      string ruleName = reader.GetString(reader.GetOrdinal("rule_name"));
      if (!string.IsNullOrEmpty(ruleName))
      {
        string ruleSchemaName = reader.GetString(reader.GetOrdinal("rule_schema_name"));
        sqlColumnModel.Rule = CreateReference(ruleSchemaName, ruleName, DbObjectType.Rule, (DbObjectReferenceType) 510);
      }
      // Collation and default columns exist only in the sys.columns queries.
      if (IsSql2005OrHigher())
      {
        sqlColumnModel.Collation = reader.GetString(reader.GetOrdinal("collation"));
        string defaultName = reader.GetString(reader.GetOrdinal("default_name"));
        // default_name is COALESCE(dc.name, defaults.name). is_bound_default is 1 only when no
        // default constraint matched but a standalone default object (parent_object_id = 0) did,
        // which gives a schema-qualified Default reference; otherwise the name is a local
        // DefaultConstraint reference.
        if (!string.IsNullOrEmpty(defaultName))
        {
          // is_bound_default is a CASE result (an int), so it is converted rather than read as a bit.
          if (ReaderHelper.GetValue<bool>(reader, "is_bound_default", false))
          {
            string defaultSchemaName = reader.GetString(reader.GetOrdinal("default_schema_name"));
            sqlColumnModel.Default = CreateReference(defaultSchemaName, defaultName, DbObjectType.Default, DbObjectReferenceType.Default);
          }
          else
            sqlColumnModel.DefaultConstraint = CreateLocalReference(defaultName, DbObjectType.DefaultConstraint, DbObjectReferenceType.Default);
        }
      }
      sqlColumnModel.IsComputed = reader.GetBoolean(reader.GetOrdinal("is_computed"));
      // A computed column with no computed_text gets an empty expression.
      if (sqlColumnModel.IsComputed)
        sqlColumnModel.ComputeExpression = ReaderHelper.GetValue<string>(reader, "computed_text", string.Empty);
      sqlColumnModel.NotForReplication = reader.GetBoolean(reader.GetOrdinal("is_not_for_replication"));
      // is_persisted is null for non-computed columns because of the left join to
      // sys.computed_columns, hence the false fallback instead of GetBoolean.
      if (IsSql2005OrHigher())
      {
        sqlColumnModel.IsFilestream = reader.GetBoolean(reader.GetOrdinal("is_filestream"));
        sqlColumnModel.IsPersisted = ReaderHelper.GetValue<bool>(reader, "is_persisted", false);
        // The xml-document flag is stored on the data type, and it is dropped when the data type's
        // object is not a SqlDataTypeModel.
        SqlDataTypeModel dataType = sqlColumnModel.DataType.Object as SqlDataTypeModel;
        if (dataType != null)
          dataType.IsXmlDocument = reader.GetBoolean(reader.GetOrdinal("is_xml_document"));
      }
      // These two columns come from the is_2008 block, so this check must agree with
      // GetSql2008Condition or GetOrdinal will not find them.
      if (IsSql2008OrHigher())
      {
        sqlColumnModel.IsSparse = reader.GetBoolean(reader.GetOrdinal("is_sparse"));
        sqlColumnModel.IsColumnSet = reader.GetBoolean(reader.GetOrdinal("is_xml_column_set"));
      }
      // generated_always_type is cast straight to TemporalColumnType.
      if (GetServerProperties().IsPropertySupported("SupportsTemporalTables"))
        sqlColumnModel.GeneratedAsRow = (TemporalColumnType) reader.GetInt32(reader.GetOrdinal("generated_always_type"));
      // Reads the is_2016 block. encryption_type is wrapped in ISNULL(..., 0), so GetInt32 never
      // sees NULL, while the other three values can be null and are checked first.
      if (IsSql2016OrHigher())
      {
        sqlColumnModel.EncryptionType = (ColumnEncryptionType) reader.GetInt32(reader.GetOrdinal("encryption_type"));
        // The key reference reuses the owning object's schema name, since the query returns no
        // schema for the key.
        if (!IsAzureSynapse && !reader.IsDBNull(reader.GetOrdinal("CEK")))
          sqlColumnModel.ColumnEncryptionKey = CreateReference(schemaName, reader.GetString(reader.GetOrdinal("CEK")), DbObjectType.ColumnEncryptionKey, (DbObjectReferenceType) 534);
        if (!reader.IsDBNull(reader.GetOrdinal("encryption_algorithm_name")))
          sqlColumnModel.Algorithm = reader.GetString(reader.GetOrdinal("encryption_algorithm_name"));
        if (!reader.IsDBNull(reader.GetOrdinal("masking_function")))
          sqlColumnModel.MaskedFunction = reader.GetString(reader.GetOrdinal("masking_function"));
      }
      // Runs after every base field is set and before the model is attached, so an override sees
      // the filled model and can read extra columns from an overridden query.
      ReadAdditional(reader, sqlColumnModel);

      // The owner is found by the row's schema and object name; rows arrive ordered by schema,
      // object and column position.
      AddToOwner(sqlColumnModel, schemaName, objectName);
    }

    /// <summary>
    /// Empty hook for subclasses.
    /// </summary>
    protected virtual void ReadAdditional(IDataReader reader, SqlColumnModel model)
    {
    }

    /// <summary>
    /// For a table-valued function, columns are attached to the data type of its first
    /// parameter-type member (its return table) rather than to the function itself; a function
    /// that has no such member yet (its parameters are read in the same pass) keeps them.
    /// </summary>
    protected override IDbObjectModel FindOwner(string paramName, string schemaName = null)
    {
      IDbObjectModel fromCache = base.FindOwner(paramName, schemaName);
      // A null owner, or one that is not a table-valued function, is returned unchanged.
      if (fromCache != null && fromCache.Type == DbObjectType.TableValuedFunction)
      {
        // FirstOrDefault takes the first Parameter member the collection yields as the return
        // table.
        SqlParameterModel returnTable = fromCache.Members.GetMembersOfType(DbObjectType.Parameter).OfType<SqlParameterModel>().FirstOrDefault();
        if (returnTable != null && returnTable.DataType != null && returnTable.DataType.Object != null)
          fromCache = returnTable.DataType.Object;
      }
      return fromCache;
    }
  }
}
