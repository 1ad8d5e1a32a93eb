namespace Devart.SytaTor.Documenter.SqlServer
{
	public static class Queries
	{
		public const string Assembly = @"SELECT
  a.assembly_id as object_id,
  a.name,
  a.permission_set,
  p.name AS owner
FROM sys.assemblies as a
LEFT JOIN sys.database_principals p ON p.principal_id = a.principal_id
#if(is_2008)#
WHERE a.is_user_defined = 1
#endif#
ORDER BY object_id";
		public const string AssemblyFiles = @"SELECT
  a.assembly_id as object_id,
  a.name as assm_name,
  af.name as file_name,
  af.content,
  af.file_id as id
from sys.assembly_files AS af
INNER JOIN sys.assemblies a ON a.assembly_id = af.assembly_id
#if(is_2008)#
WHERE a.is_user_defined = 1
#endif#
ORDER BY object_id";
		public const string Certificate = @"
SELECT
  c.name,
  p.name AS owner,
  c.is_active_for_begin_dialog,
  c.start_date,
  c.expiry_date,
  c.subject,
  c.issuer_name,
  c.pvt_key_encryption_type,
  c.cert_serial_number,
  c.thumbprint
FROM sys.certificates AS c
LEFT JOIN sys.database_principals AS p
  ON p.principal_id = c.principal_id
ORDER BY c.name";
		public const string CheckConstraints2000 = @"SELECT
  s.name AS [schema_name]
 ,o.name AS parent_name
 ,cstr.name
 ,CAST(o.status & 4 AS BIT) AS is_system_named
 ,OBJECTPROPERTY(c.constid, N'CnstIsNotRepl') AS is_not_for_replication
 ,CAST(OBJECTPROPERTY(c.constid, 'CnstIsDisabled') AS BIT) AS is_disabled
 ,CAST(OBJECTPROPERTY(c.constid, 'CnstIsNotTrusted') AS BIT) AS is_not_trusted
 ,cmnt.text AS check_definition
 ,col.name AS column_name
 ,NULL AS is_system
FROM sysconstraints c
JOIN sysobjects o
  ON c.id = o.id
JOIN sysusers s
  ON o.uid = s.uid
JOIN (SELECT
    name
   ,parent_obj
   ,id
  FROM sysobjects
  WHERE type = 'C') AS cstr
  ON cstr.id = c.constid
LEFT JOIN syscolumns col
  ON col.id = c.id
  AND col.colid = c.colid
LEFT JOIN dbo.syscomments AS cmnt
  ON cmnt.id = c.constid
WHERE o.type IN ('U')
ORDER BY s.name,
o.name
, cstr.name";
		public const string CheckConstraints = @"SELECT
    s.name AS schema_name
  , o.name AS parent_name
  , c.name
  , c.is_system_named
  , c.is_not_for_replication
  , c.is_disabled
  , c.is_not_trusted
  , c.definition AS check_definition
  , col.name AS column_name
#if(is_2012&&!is_azure)#
  , CAST(CASE WHEN fsd.parent_object_id IS NULL THEN 0 ELSE 1 END AS bit) AS is_system
#else#
  , null AS is_system
#endif#
FROM sys.check_constraints c
  JOIN sys.schemas s ON c.schema_id = s.schema_id
  JOIN sys.objects o ON c.parent_object_id = o.object_id
  LEFT JOIN sys.columns col ON col.object_id = c.parent_object_id AND col.column_id = c.parent_column_id
#if(is_2012&&!is_azure)#
  LEFT JOIN sys.filetable_system_defined_objects fsd ON fsd.parent_object_id = c.parent_object_id AND fsd.object_id = c.object_id
#endif#
WHERE
#if(is_backup)#
  RTRIM(o.type) IN ({0})
#else#
  o.type IN ({0})
#endif#
ORDER BY
  s.name, parent_name, c.name";
		public const string Columns2000 = @"SELECT
  stbl.name AS schema_name,
  o.name AS object_name,
  result_objects.name AS column_name,
  result_objects.xprec AS type_precision,
  result_objects.scale AS type_scale,
  CAST(CASE WHEN baset.name IN ('char', 'varchar', 'binary', 'varbinary', 'nchar', 'nvarchar') THEN result_objects.prec ELSE result_objects.length END AS int) AS type_length,
  result_objects.isnullable AS is_nullable,
  result_objects.collation,
  CAST(result_objects.colstat & 2 AS bit) AS is_rowguidcol,
  CAST(result_objects.colstat & 8 AS bit) AS is_not_for_replication,
  CAST(result_objects.status & 128 AS bit) AS is_identity,
  COALESCE(baset.name, utypes.name) AS type_name,
  utypes.name AS user_type,
  s.name AS type_schema_name,
  CAST((CASE WHEN utypes.xusertype > 256 OR utypes.name = 'sysname' THEN 1 ELSE 0 END) AS bit) AS is_user_defined,
  result_objects.domain AS rule_object_id,
  rules.name AS rule_name,
  rule_schema.name AS rule_schema_name,
  CASE COLUMNPROPERTY(result_objects.id, result_objects.name, 'IsIdentity') WHEN 1 THEN IDENT_SEED(QUOTENAME(stbl.name) + '.' + QUOTENAME(o.name)) ELSE 0 END AS identity_seed,
  CASE COLUMNPROPERTY(result_objects.id, result_objects.name, 'IsIdentity') WHEN 1 THEN IDENT_INCR(QUOTENAME(stbl.name) + '.' + QUOTENAME(o.name)) ELSE 0 END AS identity_increment,
  result_objects.iscomputed AS is_computed,
  com.text AS computed_text,
  CASE WHEN indexes.is_unique = 0 OR indexes.is_unique IS NULL THEN 0 ELSE 1 END is_unique,
  CASE WHEN indexes.is_primary_key = 0 OR indexes.is_primary_key IS NULL THEN 0 ELSE 1 END is_primary_key
FROM dbo.syscolumns AS result_objects
  INNER JOIN dbo.sysobjects AS o
    ON o.id = result_objects.id
  INNER JOIN dbo.sysusers AS stbl
    ON stbl.uid = o.uid
  LEFT JOIN dbo.sysobjects AS rules
    ON rules.id = result_objects.domain
  LEFT JOIN dbo.sysusers AS rule_schema
    ON rules.uid = rule_schema.uid
  LEFT OUTER JOIN dbo.systypes AS utypes
    ON utypes.xusertype = result_objects.xusertype 
  LEFT OUTER JOIN dbo.systypes AS baset
    ON baset.xusertype = result_objects.xtype AND baset.xusertype = baset.xtype
  LEFT OUTER JOIN dbo.syscomments AS com
    ON com.id = result_objects.id AND com.number = result_objects.colid
  INNER JOIN dbo.sysusers AS s
    ON utypes.uid = s.uid
  LEFT JOIN (
    SELECT i.id, ik.colid,
      COUNT(CASE WHEN i.status & 2 > 0 OR i.status & 4096 > 0 THEN 1 ELSE NULL END) is_unique,
      COUNT(CASE WHEN status & 2048 > 0 THEN 1 ELSE NULL END) is_primary_key
    FROM (SELECT * FROM dbo.sysindexes WHERE status & 2 > 0 OR status & 2048 > 0 OR status & 4096 > 0) i
    JOIN dbo.sysindexkeys ik ON ik.id = i.id AND ik.indid = i.indid
    GROUP BY i.id, ik.colid
  ) indexes
    ON indexes.id = result_objects.id AND indexes.colid = result_objects.colid
WHERE RTRIM(o.type) IN ({0}) AND OBJECTPROPERTY(result_objects.id, N'IsMSShipped') = 0
ORDER BY stbl.name, o.name, result_objects.colid";
		public const string Columns = @"SELECT
    schemas.name AS schema_name
  , o.name AS object_name
  , c.name AS column_name
  , c.collation_name AS collation
  , c.precision AS type_precision
  , c.scale AS type_scale
  , CAST(CASE WHEN TYPE_NAME(c.system_type_id) IN ('nchar', 'nvarchar') AND c.max_length != -1 THEN c.max_length / 2 ELSE c.max_length END AS int) AS type_length
#if(!is_azure_synapse)#
  , x.name AS xml_schema_collection
  , SCHEMA_NAME(x.schema_id) AS xml_schema_collection_schema
#endif#
  , c.is_xml_document
  , c.is_filestream
  , c.is_nullable
  , c.is_rowguidcol
  , ISNULL(i.is_not_for_replication, 0) AS is_not_for_replication
  , c.is_identity
  , ISNULL(TYPE_NAME(c.system_type_id), t.name) AS type_name
  , t.name AS user_type
  , s.name AS type_schema_name
  , CASE WHEN t.name = 'sysname' THEN 1 ELSE t.is_user_defined END AS is_user_defined
  , r.name AS rule_name
  , SCHEMA_NAME(r.schema_id) AS rule_schema_name
  , CASE WHEN dc.name IS NULL AND defaults.name IS NOT NULL THEN 1 ELSE 0 END AS is_bound_default
  , COALESCE(dc.name, defaults.name) AS default_name
  , SCHEMA_NAME(defaults.schema_id) AS default_schema_name
  , i.seed_value AS identity_seed
  , i.increment_value AS identity_increment
  , c.is_computed
  , com.is_persisted
  , com.definition AS computed_text
  , ISNULL(ix.is_primary_key, 0) AS is_primary_key
#if(is_2008)#
  , c.is_sparse
  , c.is_column_set AS is_xml_column_set
#endif#
#if(is_TemporalTableSupported)#
  , c.generated_always_type
#endif#
#if(is_2016)#
  , ISNULL(c.encryption_type, 0) AS encryption_type
#if(!is_azure_synapse)#
  , cek.name AS CEK
#endif#
  , c.encryption_algorithm_name
  , mc.masking_function
#endif#
#if(is_2019||is_azure&&!is_azure_synapse)#
  , COALESCE(CAST(sc.rank AS tinyint), CASE WHEN sc.class IS NOT NULL THEN 255 ELSE NULL END) AS sensitivity_rank
  , sc.label
  , sc.label_id
  , sc.information_type
  , sc.information_type_id
#endif#
FROM sys.columns c
  INNER JOIN sys.objects o ON o.object_id = c.object_id
  INNER JOIN sys.schemas schemas ON o.schema_id = schemas.schema_id
  LEFT JOIN sys.types t ON c.user_type_id = t.user_type_id
#if(!is_azure_synapse)#
  LEFT JOIN sys.xml_schema_collections x ON c.xml_collection_id = x.xml_collection_id
#endif#
  LEFT JOIN sys.objects r ON r.object_id = c.rule_object_id
  LEFT JOIN sys.default_constraints dc ON c.default_object_id = dc.object_id AND c.column_id = dc.parent_column_id
  LEFT JOIN sys.objects AS defaults ON c.default_object_id = defaults.object_id AND defaults.parent_object_id = 0
  LEFT JOIN sys.computed_columns com ON com.column_id = c.column_id AND com.object_id = c.object_id
  LEFT JOIN sys.schemas s ON t.schema_id = s.schema_id
  LEFT JOIN sys.identity_columns i ON i.object_id = c.object_id AND i.column_id = c.column_id
#if(is_2016||is_azure&&is_2014)#
  LEFT JOIN sys.masked_columns mc ON mc.object_id = c.object_id AND mc.column_id = c.column_id
#if(!is_azure_synapse)#
  LEFT JOIN sys.column_encryption_keys cek ON cek.column_encryption_key_id = c.column_encryption_key_id
#endif#
#endif#
#if(is_2019||is_azure&&!is_azure_synapse)#
  LEFT JOIN sys.sensitivity_classifications sc ON sc.major_id = c.object_id AND sc.minor_id = c.column_id
#endif#
  LEFT JOIN (
    SELECT
        ic.object_id
      , ic.column_id
      , COUNT(i.is_unique) AS is_unique
      , COUNT(CASE WHEN i.is_primary_key = 1 THEN 1 ELSE NULL END) AS is_primary_key
    FROM (SELECT * FROM sys.indexes WHERE is_unique = 1 AND index_id > 0 AND is_hypothetical = 0) i
      INNER JOIN sys.index_columns ic ON i.object_id = ic.object_id AND i.index_id = ic.index_id
    GROUP BY ic.object_id, ic.column_id
  ) ix ON ix.object_id = c.object_id AND ix.column_id = c.column_id
WHERE RTRIM(o.type) IN ({0}) AND o.is_ms_shipped = 0
ORDER BY schemas.name, o.name, c.column_id";
		public const string SystemColumns = @"SELECT
    schemas.name AS schema_name
  , o.name AS object_name
  , c.name AS column_name
  , c.collation_name AS collation
  , c.precision AS type_precision
  , c.scale AS type_scale
  , CAST(CASE WHEN TYPE_NAME(c.system_type_id) IN ('nchar', 'nvarchar') AND c.max_length != -1 THEN c.max_length / 2 ELSE c.max_length END AS int) AS type_length
#if(!is_azure_synapse)#
  , x.name AS xml_schema_collection
  , SCHEMA_NAME(x.schema_id) AS xml_schema_collection_schema
#endif#
  , c.is_xml_document
  , c.is_filestream
  , c.is_nullable
  , c.is_rowguidcol
  , ISNULL(i.is_not_for_replication, 0) AS is_not_for_replication
  , c.is_identity
  , ISNULL(TYPE_NAME(c.system_type_id), t.name) AS type_name
  , t.name AS user_type
  , s.name AS type_schema_name
  , CASE WHEN t.name = 'sysname' THEN 1 ELSE t.is_user_defined END AS is_user_defined
  , r.name AS rule_name
  , SCHEMA_NAME(r.schema_id) AS rule_schema_name
  , CASE WHEN dc.name IS NULL AND defaults.name IS NOT NULL THEN 1 ELSE 0 END AS is_bound_default
  , COALESCE(dc.name, defaults.name) AS default_name
  , SCHEMA_NAME(defaults.schema_id) AS default_schema_name
  , i.seed_value AS identity_seed
  , i.increment_value AS identity_increment
  , c.is_computed
  , com.is_persisted
  , com.definition AS computed_text
  , ISNULL(ix.is_primary_key, 0) AS is_primary_key
#if(is_2008)#
  , c.is_sparse
  , c.is_column_set AS is_xml_column_set
#endif#
#if(is_TemporalTableSupported)#
  , c.generated_always_type
#endif#
#if(is_2016)#
  , ISNULL(c.encryption_type, 0) AS encryption_type
  , cek.name AS CEK
  , c.encryption_algorithm_name
  , mc.masking_function
#endif#
#if(is_2019||is_azure)#
  , COALESCE(CAST(sc.rank AS tinyint), CASE WHEN sc.class IS NOT NULL THEN 255 ELSE NULL END) AS sensitivity_rank
  , sc.label
  , sc.label_id
  , sc.information_type
  , sc.information_type_id
#endif#
FROM sys.columns c
  INNER JOIN sys.objects o ON o.object_id = c.object_id
  INNER JOIN sys.schemas schemas ON o.schema_id = schemas.schema_id
  LEFT JOIN sys.types t ON c.user_type_id = t.user_type_id
#if(!is_azure_synapse)#
  LEFT JOIN sys.xml_schema_collections x ON c.xml_collection_id = x.xml_collection_id
#endif#
  LEFT JOIN sys.objects r ON r.object_id = c.rule_object_id
  LEFT JOIN sys.default_constraints dc ON c.default_object_id = dc.object_id AND c.column_id = dc.parent_column_id
  LEFT JOIN sys.objects AS defaults ON c.default_object_id = defaults.object_id AND defaults.parent_object_id = 0
  LEFT JOIN sys.computed_columns com ON com.column_id = c.column_id AND com.object_id = c.object_id
  LEFT JOIN sys.schemas s ON t.schema_id = s.schema_id
  LEFT JOIN sys.identity_columns i ON i.object_id = c.object_id AND i.column_id = c.column_id
#if(is_2016||is_azure&&is_2014)#
  LEFT JOIN sys.masked_columns mc ON mc.object_id = c.object_id AND mc.column_id = c.column_id
  LEFT JOIN sys.column_encryption_keys cek ON cek.column_encryption_key_id = c.column_encryption_key_id
#endif#
#if(is_2019||is_azure)#
  LEFT JOIN sys.sensitivity_classifications sc ON sc.major_id = c.object_id AND sc.minor_id = c.column_id
#endif#
  LEFT JOIN (
    SELECT
        ic.object_id
      , ic.column_id
      , COUNT(i.is_unique) AS is_unique
      , COUNT(CASE WHEN i.is_primary_key = 1 THEN 1 ELSE NULL END) AS is_primary_key
    FROM (SELECT * FROM sys.indexes WHERE is_unique = 1 AND index_id > 0 AND is_hypothetical = 0) i
      INNER JOIN sys.index_columns ic ON i.object_id = ic.object_id AND i.index_id = ic.index_id
    GROUP BY ic.object_id, ic.column_id
  ) ix ON ix.object_id = c.object_id AND ix.column_id = c.column_id
WHERE RTRIM(o.type) IN ({0})
ORDER BY schemas.name, o.name, c.column_id";
		public const string SymmetricKeys2005 = @"SELECT
  sk.name,
  p.name AS owner,
  sk.key_algorithm,
  sk.key_length,
  sk.key_guid,
  sk.create_date,
  sk.modify_date
FROM
  sys.symmetric_keys AS sk
LEFT JOIN sys.database_principals AS p
  ON p.principal_id = sk.principal_id
ORDER BY sk.name";
		public const string SymmetricKeysMechanism = @"SELECT
  sk.name,
  ke.crypt_type,
  COALESCE(ak.name, c.name, sk1.name) AS crypt_name,
  ke.crypt_property
FROM
  sys.symmetric_keys AS sk
INNER JOIN sys.key_encryptions ke ON ke.key_id = sk.symmetric_key_id
LEFT JOIN sys.asymmetric_keys ak ON ke.thumbprint = ak.thumbprint AND ke.crypt_type = 'EPUA'
LEFT JOIN sys.certificates c ON ke.thumbprint = c.thumbprint AND ke.crypt_type = 'EPUC'
LEFT JOIN sys.symmetric_keys sk1 ON ke.thumbprint = CAST(sk1.key_guid AS varbinary(16)) AND ke.crypt_type = 'ESKS'
ORDER BY sk.name";
		public const string AsymmetricKeys2005 = @"SELECT
  ak.name,
  p.name AS owner,
  ak.algorithm as key_algorithm,
  ak.pvt_key_encryption_type,
  ak.key_length,
  ak.thumbprint
FROM
  sys.asymmetric_keys AS ak
LEFT JOIN sys.database_principals AS p
  ON p.principal_id = ak.principal_id
ORDER BY ak.name";
		public const string Databases2000 = @"SELECT
  name,
  dbid AS database_id,
  cmptlevel AS compatibility_level,
  SUSER_ID(SUSER_SNAME(sid)) AS principal_id,
  SUSER_SNAME(sid) AS principal_name,
  crdate AS create_date,
  CAST(CASE WHEN (status2 & 0x1000000) <> 0 THEN 1 ELSE 0 END AS bit) AS is_auto_create_stats_on,
  CAST(CASE WHEN (status2 & 0x40000000) <> 0 THEN 1 ELSE 0 END AS bit) AS is_auto_update_stats_on,
  CAST(CASE WHEN (status2 & 0x4000) <> 0 THEN 1 ELSE 0 END AS bit) AS is_ansi_null_default_on,
  CAST(CASE WHEN (status2 & 0x4000000) <> 0 THEN 1 ELSE 0 END AS bit) AS is_ansi_nulls_on,
  CAST(CASE WHEN (status2 & 0x2000) <> 0 THEN 1 ELSE 0 END AS bit) AS is_ansi_padding_on,
  CAST(CASE WHEN (status2 & 0x10000000) <> 0 THEN 1 ELSE 0 END AS bit) AS is_ansi_warnings_on,
  CAST(CASE WHEN (status2 & 0x20000) <> 0 THEN 1 ELSE 0 END AS bit) AS is_recursive_triggers_on,
  CASE WHEN (status & 0x10) <> 0 THEN 'TORN_PAGE_DETECTION' ELSE 'NONE' END AS page_verify,
  CASE WHEN (status & 0x1000) <> 0 THEN 'SINGLE_USER' WHEN (status & 0x800) <> 0 THEN 'RESTRICTED_USER' ELSE 'MULTI_USER' END AS user_access_desc,
  CASE WHEN DATABASEPROPERTYEX(name, 'Collation') IS NULL THEN SERVERPROPERTY('Collation') ELSE DATABASEPROPERTYEX(name, 'Collation') END AS collation_name,
  CAST(CASE WHEN (status2 & 0x400) <> 0 THEN 1 ELSE 0 END AS bit) AS is_db_chaining_on,
  CAST(CASE WHEN (status2 & 0x20000000) <> 0 THEN 1 ELSE 0 END AS bit) AS is_fulltext_enabled,
  CASE WHEN (status & 0x4) <> 0 THEN 'BULK_LOGGED' WHEN (status & 0x8) <> 0 THEN 'SIMPLE' ELSE 'FULL' END AS recovery,
  CAST(CASE WHEN (status2 & 0x400000) <> 0 THEN 1 ELSE 0 END AS bit) AS is_auto_shrink_on,
  CAST(CASE WHEN (status2 & 0x2000000) <> 0 THEN 1 ELSE 0 END AS bit) AS is_cursor_close_on_commit_on,
  CAST(CASE WHEN (status2 & 0x100000) <> 0 THEN 1 ELSE 0 END AS bit) AS is_cursor_default_local,
  CAST(CASE WHEN (status2 & 0x1000) <> 0 THEN 1 ELSE 0 END AS bit) AS is_arithabort_on,
  CAST(CASE WHEN (status2 & 0x10000) <> 0 THEN 1 ELSE 0 END AS bit) AS is_concat_null_yields_null_on,
  CAST(CASE WHEN (status2 & 0x800) <> 0 THEN 1 ELSE 0 END AS bit) AS is_numeric_roundabort_on,
  CAST(CASE WHEN (status2 & 0x800000) <> 0 THEN 1 ELSE 0 END AS bit) AS is_quoted_identifier_on,
  CAST(CASE WHEN (status & 0x1) <> 0 THEN 1 ELSE 0 END AS bit) AS is_auto_close_on,
  CAST(CASE WHEN (status & 0x100000000) <> 0 THEN 1 ELSE 0 END AS bit) AS is_offline,
  CAST(CASE WHEN (status & 0x1000000) <> 0 THEN 1 ELSE 0 END AS bit) AS is_recovering,
  CAST(0 AS bit) AS is_restoring,
  CAST(0 AS bit) AS is_in_standby,
  CAST(0 AS bit) AS is_recovery_pending,
  CAST(0 AS bit) AS is_suspect,
  CAST(CASE WHEN (status & 0x400) <> 0 THEN 1 ELSE 0 END AS bit) AS is_read_only,
  CAST(CASE WHEN (status & 0x8000) <> 0 THEN 1 ELSE 0 END AS bit) AS is_emergency
FROM
  master.dbo.sysdatabases db
ORDER BY name";
		public const string Databases2005 = @"SELECT
  db.name,
  db.database_id,
  db.create_date,
  compatibility_level,
  sp.principal_id,
  sp.name AS principal_name,
  is_auto_create_stats_on,
  is_auto_update_stats_on,
  is_auto_update_stats_async_on,
  is_ansi_null_default_on,
  is_ansi_nulls_on,
  is_ansi_padding_on,
  is_ansi_warnings_on,
  is_date_correlation_on,
  is_parameterization_forced,
  is_recursive_triggers_on,
  page_verify_option_desc AS page_verify,
  user_access_desc,
  CASE WHEN collation_name IS NULL THEN SERVERPROPERTY('Collation') ELSE collation_name END AS collation_name,
  is_trustworthy_on,
  is_db_chaining_on,
  is_master_key_encrypted_by_server,
  is_published,
  is_merge_published,
  is_distributor,
  is_sync_with_backup,
  log_reuse_wait,
  snapshot_isolation_state,
  is_read_committed_snapshot_on,
  is_fulltext_enabled,
  is_broker_enabled,
  recovery_model_desc AS recovery,
  is_auto_shrink_on,
  is_cursor_close_on_commit_on,
  is_local_cursor_default AS is_cursor_default_local,
  is_arithabort_on,
  is_concat_null_yields_null_on,
  is_numeric_roundabort_on,
  is_quoted_identifier_on,
  is_auto_close_on,
  service_broker_guid,
  isnull(source_database_id, 0) as source_database_id,
  CAST(CASE WHEN db.state = 6 THEN 1 ELSE 0 END AS bit) AS is_offline,
  CAST(CASE WHEN db.state = 1 THEN 1 ELSE 0 END AS bit) AS is_restoring,
  CAST(CASE WHEN db.state = 2 THEN 1 ELSE 0 END AS bit) AS is_recovering,
  CAST(CASE WHEN db.state = 3 THEN 1 ELSE 0 END AS bit) AS is_recovery_pending,
  CAST(CASE WHEN db.state = 4 THEN 1 ELSE 0 END AS bit) AS is_suspect,
  CAST(CASE WHEN db.state = 5 THEN 1 ELSE 0 END AS bit) AS is_emergency,
  db.is_in_standby,
  is_cleanly_shutdown,
  is_supplemental_logging_enabled,
  db.is_read_only
FROM sys.databases AS db
  LEFT OUTER JOIN sys.server_principals sp ON db.owner_sid = sp.sid
ORDER BY db.name";
		public const string Databases2008 = @"SELECT
  db.name,
  db.database_id,
  db.create_date,
  compatibility_level,
  sp.principal_id,
  sp.name AS principal_name,
  is_auto_create_stats_on,
  is_auto_update_stats_on,
  is_auto_update_stats_async_on,
  is_ansi_null_default_on,
  is_ansi_nulls_on,
  is_ansi_padding_on,
  is_ansi_warnings_on,
  is_date_correlation_on,
  is_cdc_enabled,
  is_parameterization_forced,
  is_recursive_triggers_on,
  page_verify_option_desc AS page_verify,
  user_access_desc,
  CASE WHEN collation_name IS NULL THEN SERVERPROPERTY('Collation') ELSE collation_name END AS collation_name,
  is_encrypted,
  CASE WHEN ct_db.database_id IS NOT NULL THEN 1 ELSE 0 END AS is_change_tracking_on,
  ct_db.is_auto_cleanup_on,
  ct_db.retention_period,
  ct_db.retention_period_units_desc,
  is_trustworthy_on,
  is_db_chaining_on,
  is_master_key_encrypted_by_server,
  is_published,
  is_merge_published,
  is_distributor,
  is_sync_with_backup,
  log_reuse_wait,
  snapshot_isolation_state,
  is_read_committed_snapshot_on,
  is_fulltext_enabled,
  is_broker_enabled,
  is_honor_broker_priority_on,
  recovery_model_desc AS recovery,
  is_auto_shrink_on,
  is_cursor_close_on_commit_on,
  is_local_cursor_default AS is_cursor_default_local,
  is_arithabort_on,
  is_concat_null_yields_null_on,
  is_numeric_roundabort_on,
  is_quoted_identifier_on,
  is_auto_close_on,
  service_broker_guid,
  isnull(source_database_id, 0) as source_database_id,
  CAST(CASE WHEN db.state = 6 THEN 1 ELSE 0 END AS bit) AS is_offline,
  CAST(CASE WHEN db.state = 1 THEN 1 ELSE 0 END AS bit) AS is_restoring,
  CAST(CASE WHEN db.state = 2 THEN 1 ELSE 0 END AS bit) AS is_recovering,
  CAST(CASE WHEN db.state = 3 THEN 1 ELSE 0 END AS bit) AS is_recovery_pending,
  CAST(CASE WHEN db.state = 4 THEN 1 ELSE 0 END AS bit) AS is_suspect,
  CAST(CASE WHEN db.state = 5 THEN 1 ELSE 0 END AS bit) AS is_emergency,
  db.is_in_standby,
  is_cleanly_shutdown,
  is_supplemental_logging_enabled,
  db.is_read_only
FROM sys.databases AS db
  LEFT JOIN sys.change_tracking_databases AS ct_db ON ct_db.database_id = db.database_id
  LEFT OUTER JOIN sys.server_principals sp ON db.owner_sid = sp.sid
ORDER BY db.name";
		public const string Databases2012 = @"SELECT
  db.name,
  db.database_id,
  db.create_date,
  compatibility_level,
  sp.principal_id,
  sp.name AS principal_name,
  is_auto_create_stats_on,
  is_auto_update_stats_on,
  is_auto_update_stats_async_on,
  is_ansi_null_default_on,
  is_ansi_nulls_on,
  is_ansi_padding_on,
  is_ansi_warnings_on,
  is_date_correlation_on,
  is_cdc_enabled,
  is_parameterization_forced,
  is_recursive_triggers_on,
  page_verify_option_desc AS page_verify,
  user_access_desc,
  CASE WHEN collation_name IS NULL THEN SERVERPROPERTY('Collation') ELSE collation_name END AS collation_name,
  is_encrypted,
  CASE WHEN ct_db.database_id IS NOT NULL THEN 1 ELSE 0 END AS is_change_tracking_on,
  ct_db.is_auto_cleanup_on,
  ct_db.retention_period,
  ct_db.retention_period_units_desc,
  is_trustworthy_on,
  is_db_chaining_on,
  is_master_key_encrypted_by_server,
  is_published,
  is_merge_published,
  is_distributor,
  is_sync_with_backup,
  log_reuse_wait,
  snapshot_isolation_state,
  is_read_committed_snapshot_on,
  is_fulltext_enabled,
  is_broker_enabled,
  is_honor_broker_priority_on,
  recovery_model_desc AS recovery,
  is_auto_shrink_on,
  is_cursor_close_on_commit_on,
  is_local_cursor_default AS is_cursor_default_local,
  is_arithabort_on,
  is_concat_null_yields_null_on,
  is_numeric_roundabort_on,
  is_quoted_identifier_on,
  is_auto_close_on,
  service_broker_guid,
  isnull(source_database_id, 0) as source_database_id,
  is_auto_cleanup_on,
  db.containment,
  db.default_fulltext_language_name,
  db.default_language_name,
  db.is_nested_triggers_on,
  db.is_transform_noise_words_on,
  db.two_digit_year_cutoff,
  db_fs.directory_name,
  db_fs.non_transacted_access_desc,
  CAST(CASE WHEN db.state = 6 THEN 1 ELSE 0 END AS bit) AS is_offline,
  CAST(CASE WHEN db.state = 1 THEN 1 ELSE 0 END AS bit) AS is_restoring,
  CAST(CASE WHEN db.state = 2 THEN 1 ELSE 0 END AS bit) AS is_recovering,
  CAST(CASE WHEN db.state = 3 THEN 1 ELSE 0 END AS bit) AS is_recovery_pending,
  CAST(CASE WHEN db.state = 4 THEN 1 ELSE 0 END AS bit) AS is_suspect,
  CAST(CASE WHEN db.state = 5 THEN 1 ELSE 0 END AS bit) AS is_emergency,
  db.is_in_standby,
  is_cleanly_shutdown,
  is_supplemental_logging_enabled,
  db.is_read_only
FROM sys.databases AS db
  LEFT JOIN sys.change_tracking_databases AS ct_db ON ct_db.database_id = db.database_id
  LEFT JOIN sys.database_filestream_options AS db_fs ON db_fs.database_id = db.database_id
  LEFT OUTER JOIN sys.server_principals sp ON db.owner_sid = sp.sid
ORDER BY db.name";
		public const string DatabasesAzure = @"SELECT
  db.name,
  db.database_id,
  db.create_date,
  compatibility_level,
  null as principal_id,
  null AS principal_name,
  is_auto_create_stats_on,
  is_auto_update_stats_on,
  is_auto_update_stats_async_on,
  is_ansi_null_default_on,
  is_ansi_nulls_on,
  is_ansi_padding_on,
  is_ansi_warnings_on,
  is_date_correlation_on,
  is_cdc_enabled,
  is_parameterization_forced,
  is_recursive_triggers_on,
  page_verify_option_desc AS page_verify,
  user_access_desc,
  CASE WHEN collation_name IS NULL THEN SERVERPROPERTY('Collation') ELSE collation_name END AS collation_name,
  0 as is_encrypted,
  0 AS is_change_tracking_on,
  0 as is_auto_cleanup_on,
  null as retention_period,
  null as retention_period_units_desc,
  is_trustworthy_on,
  is_db_chaining_on,
  is_master_key_encrypted_by_server,
  is_published,
  is_merge_published,
  is_distributor,
  is_sync_with_backup,
  log_reuse_wait,
  snapshot_isolation_state,
  is_read_committed_snapshot_on,
  is_fulltext_enabled,
  is_broker_enabled,
  0 as is_honor_broker_priority_on,
  recovery_model_desc AS recovery,
  is_auto_shrink_on,
  is_cursor_close_on_commit_on,
  is_local_cursor_default AS is_cursor_default_local,
  is_arithabort_on,
  is_concat_null_yields_null_on,
  is_numeric_roundabort_on,
  is_quoted_identifier_on,
  is_auto_close_on,
  service_broker_guid,
  isnull(source_database_id, 0) as source_database_id,
  DATABASEPROPERTYEX ( db.name , 'MaxSizeInBytes' ) as MaxSize,
  DATABASEPROPERTYEX ( db.name , 'Edition' ) as Edition,
  db.containment,
  db.default_fulltext_language_name,
  db.default_language_name,
  db.is_nested_triggers_on,
  db.is_transform_noise_words_on,
  db.two_digit_year_cutoff,
  CAST(0 AS bit) AS is_offline,
  CAST(0 AS bit) AS is_restoring,
  CAST(0 AS bit) AS is_recovering,
  CAST(0 AS bit) AS is_recovery_pending,
  CAST(0 AS bit) AS is_suspect,
  CAST(0 AS bit) AS is_emergency,
  db.is_in_standby,
  is_cleanly_shutdown,
  is_supplemental_logging_enabled,
  db.is_read_only
FROM sys.databases AS db
ORDER BY db.name";
		public const string BackupsetProperties = @"SELECT
  type
 ,MAX(backup_start_date) AS last_backup_start_date
FROM msdb.dbo.backupset
WHERE database_name = N'{0}'
AND type IN ('D', 'L')
GROUP BY type";
		public const string EncryptionProperties = @"SELECT
  key_algorithm
FROM sys.dm_database_encryption_keys
WHERE database_id = DB_ID(N'{0}')";
		public const string DataType = @"SELECT
  t.name AS name,
  s.name AS type_schema_name,
  b.name AS type_name,
  defaults.name as default_name,
  SCHEMA_NAME(defaults.schema_id) as default_schema,
  r.name as rule_name,
  SCHEMA_NAME(r.schema_id) as rule_schema,
  t.precision as type_precision,
  t.scale as type_scale,
  CAST(CASE WHEN TYPE_NAME(t.system_type_id) IN ('nchar', 'nvarchar') AND t.max_length <> -1 THEN t.max_length/2 ELSE t.max_length END AS int) AS type_length,
  t.is_nullable
FROM
  sys.types t
INNER JOIN
  sys.types b
  ON t.system_type_id = b.user_type_id
INNER JOIN
  sys.schemas s
  ON t.schema_id = s.schema_id
LEFT JOIN sys.objects AS r
    ON r.object_id = t.rule_object_id
LEFT JOIN sys.objects AS defaults
    ON t.default_object_id = defaults.object_id
WHERE
  t.is_user_defined = 1
ORDER BY
  type_schema_name,
  name";
		public const string DataType2000 = @"SELECT
  t.name AS name
 ,s.name AS type_schema_name
 ,b.name AS type_name
 ,def.name AS default_name
 ,def_schema.name AS default_schema
 ,rules.name AS rule_name
 ,rule_schema.name AS rule_schema
 ,t.xprec AS type_precision
 ,t.scale AS type_scale
 ,CAST(CASE
    WHEN b.name IN ('char', 'varchar', 'binary', 'varbinary', 'nchar', 'nvarchar') THEN t.prec
    ELSE t.length
  END AS INT) AS type_length
 ,t.allownulls AS is_nullable
FROM dbo.systypes t
INNER JOIN dbo.systypes b
  ON t.xtype = b.xusertype
INNER JOIN dbo.sysusers s
  ON t.uid = s.uid
LEFT JOIN dbo.sysobjects AS rules
  ON rules.id = t.domain
LEFT JOIN dbo.sysusers AS rule_schema
  ON rules.uid = rule_schema.uid
LEFT OUTER JOIN dbo.sysobjects AS def
  ON t.tdefault = def.id
LEFT OUTER JOIN dbo.sysusers AS def_schema
  ON def_schema.uid = def.uid
WHERE t.xusertype != b.xtype
ORDER BY type_schema_name,
name";
		public const string ClrDataType = @"SELECT
  at.name AS name,
  at.user_type_id,
  s.name AS schema_name,
  at.assembly_class AS class,
  a.name AS assembly,
  p.name AS principal_name,
  at.is_user_defined,
  at.is_nullable,
  CAST(CASE WHEN TYPE_NAME(at.system_type_id) IN ('nchar', 'nvarchar') AND at.max_length <> -1 THEN at.max_length/2 ELSE at.max_length END AS int) AS type_length,
  defaults.name as default_name,
  SCHEMA_NAME(defaults.schema_id) as default_schema,
  r.name as rule_name,
  SCHEMA_NAME(r.schema_id) as rule_schema
FROM
  sys.assembly_types at
INNER JOIN
  sys.schemas s
  ON at.schema_id = s.schema_id
INNER JOIN
  sys.assemblies AS a
  ON at.assembly_id = a.assembly_id
LEFT JOIN sys.objects AS r
    ON r.object_id = at.rule_object_id
LEFT JOIN sys.objects AS defaults
    ON at.default_object_id = defaults.object_id
LEFT JOIN
  sys.database_principals p
  ON p.principal_id = at.principal_id
WHERE
  at.is_user_defined = 1
ORDER BY
  schema_name,
  name";
		public const string Defaults2000 = @"SELECT
  schemas.name AS default_schema,
  defaults.name AS default_name,
  dfn.text AS bound_object_expression
FROM dbo.sysobjects AS defaults
INNER JOIN dbo.sysusers AS schemas ON defaults.uid = schemas.uid
LEFT JOIN dbo.syscomments AS dfn ON defaults.id = dfn.id
WHERE
  RTRIM(defaults.type) = 'D' AND OBJECTPROPERTY(defaults.id, 'IsDefault') = 1
ORDER BY schemas.name, defaults.name";
		public const string Defaults2005 = @"SELECT
  schemas.name AS default_schema,
  defaults.name AS default_name,
  dfn.definition AS bound_object_expression
FROM sys.objects AS defaults
INNER JOIN sys.schemas AS schemas ON defaults.schema_id = schemas.schema_id
INNER JOIN sys.sql_modules AS dfn ON defaults.object_id = dfn.object_id
WHERE
  RTRIM(defaults.type) = 'D'
ORDER BY schemas.name, defaults.name";
		public const string Defaults2012 = @"SELECT
  schemas.name AS default_schema,
  defaults.name AS default_name,
#if(!is_azure)#
  CAST(CASE WHEN fsdo.object_id IS NULL THEN 0 ELSE 1 END AS bit) AS is_system,
#endif#
  dfn.definition AS bound_object_expression
FROM sys.objects AS defaults
#if(!is_azure)#
LEFT JOIN sys.filetable_system_defined_objects as fsdo
  ON defaults.parent_object_id = fsdo.parent_object_id AND defaults.object_id = fsdo.object_id
#endif#
INNER JOIN sys.schemas AS schemas ON defaults.schema_id = schemas.schema_id
INNER JOIN sys.sql_modules AS dfn ON defaults.object_id = dfn.object_id
WHERE
  RTRIM(defaults.type) = 'D'
ORDER BY schemas.name, defaults.name";
		public const string DefaultConstraints2000 = @"SELECT
  s.name AS [schema_name]
 ,o.name AS parent_name
 ,cstr.name
 ,CAST(o.status & 4 AS BIT) AS is_system_named
 ,cmnt.text AS default_definition
 ,col.name AS column_name
 ,NULL AS is_system
FROM sysconstraints c
JOIN sysobjects o
  ON c.id = o.id
JOIN sysusers s
  ON o.uid = s.uid
JOIN (SELECT
    name
   ,parent_obj
   ,id
  FROM sysobjects
  WHERE type = 'D') AS cstr
  ON cstr.id = c.constid
LEFT JOIN syscolumns col
  ON col.id = c.id
  AND col.colid = c.colid
LEFT JOIN dbo.syscomments AS cmnt
  ON cmnt.id = c.constid
WHERE o.type IN ('U')
ORDER BY s.name,
o.name
, cstr.name";
		public const string DefaultConstraints = @"SELECT
    s.name AS schema_name
  , o.name AS parent_name
  , c.name
  , c.is_system_named
  , c.definition AS default_definition
  , col.name AS column_name
#if(is_2012&&!is_azure)#
  , CAST(CASE WHEN fsd.parent_object_id IS NULL THEN 0 ELSE 1 END AS bit) AS is_system
#else#
  , null AS is_system
#endif#
FROM sys.default_constraints c
  JOIN sys.schemas s ON c.schema_id = s.schema_id
  JOIN sys.objects o ON c.parent_object_id = o.object_id
  LEFT JOIN sys.columns col ON col.object_id = c.parent_object_id AND col.column_id = c.parent_column_id
#if(is_2012&&!is_azure)#
  LEFT JOIN sys.filetable_system_defined_objects fsd ON fsd.parent_object_id = c.parent_object_id AND fsd.object_id = c.object_id
#endif#
WHERE
#if(is_backup)#
  RTRIM(o.type) IN ({0})
#else#
  o.type IN ({0})
#endif#
ORDER BY
  s.name, parent_name, c.name";
		public const string DatabaseEventNotification = @"SELECT 
  s.name as schema_name,
  en.object_id as obj_id,
  q.name as queue_name,
  en.name,
  en.parent_id,
  en.parent_class,
  en.service_name,
  en.broker_instance,
  CASE WHEN en.creator_sid IS NULL THEN CAST(0 AS bit) ELSE CAST(1 AS bit) END AS Fan_in,
  p.name AS owner
FROM sys.event_notifications AS en
LEFT JOIN sys.service_queues q ON q.object_id = en.parent_id
LEFT JOIN sys.schemas s ON q.schema_id = s.schema_id
LEFT JOIN sys.database_principals as p ON p.principal_id = en.principal_id
ORDER BY obj_id";
		public const string ServerEventNotification = @"SELECT
  en.object_id as obj_id,
  NULL as queue_name,
  en.name,
  en.parent_id,
  en.parent_class,
  en.service_name,
  en.broker_instance,
  CASE WHEN en.creator_sid IS NULL THEN CAST(0 AS bit) ELSE CAST(1 AS bit) END AS Fan_in,
  p.name AS owner
FROM sys.server_event_notifications AS en
LEFT JOIN sys.database_principals as p ON p.principal_id = en.principal_id
ORDER BY obj_id";
		public const string DatabaseEventNotificationEvents = @"SELECT
  e.object_id,
  en.name,
  en.object_id as obj_id,
  e.type_desc
FROM sys.events AS e
LEFT JOIN sys.event_notifications AS en
  ON en.object_id = e.object_id
WHERE e.is_trigger_event = 0
ORDER BY obj_id";
		public const string ServerEventNotificationEvents = @"SELECT
  e.object_id,
  en.name,
  en.object_id as obj_id,
  e.type_desc
FROM sys.server_events e
LEFT JOIN sys.server_event_notifications en
  ON e.object_id = en.object_id
WHERE en.object_id IS NOT NULL
ORDER BY obj_id";
		public const string ExtendedPropertiesClasses = @"SELECT DISTINCT class FROM sys.extended_properties";
		public const string ExtendedPropertiesForDatabase2005 = @"SELECT
  p.name,
  p.class,
  p.value AS property_value,
  SQL_VARIANT_PROPERTY(p.value, 'BaseType') AS basetype,
  SQL_VARIANT_PROPERTY(p.value, 'Precision') AS precision,
  SQL_VARIANT_PROPERTY(p.value, 'Scale') AS scale,
  SQL_VARIANT_PROPERTY(p.value, 'Collation') AS collation,
  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') AS maxlength
FROM sys.extended_properties AS p
WHERE
  p.class = 0
ORDER BY
  p.name";
		public const string ExtendedPropertiesForDatabaseTrigger2005 = @"SELECT
  t.name AS object_name,
  t.type,
  p.class,
  p.name,
  p.value AS property_value,
  SQL_VARIANT_PROPERTY(p.value, 'BaseType') AS basetype,
  SQL_VARIANT_PROPERTY(p.value, 'Precision') AS precision,
  SQL_VARIANT_PROPERTY(p.value, 'Scale') AS scale,
  SQL_VARIANT_PROPERTY(p.value, 'Collation') AS collation,
  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') AS maxlength
FROM sys.extended_properties AS p
JOIN sys.triggers AS t ON p.major_id = t.object_id
WHERE
  p.class = 1 AND
  p.minor_id = 0 AND
  t.parent_class = 0 AND
  p.name <> 'microsoft_database_tools_support'
ORDER BY
  object_name,
  p.name";
		public const string ExtendedPropertiesForSchema2005 = @"SELECT
  SCHEMA_NAME(p.major_id) as schema_name,
  p.name,
  p.class,
  p.value AS property_value,
  SQL_VARIANT_PROPERTY(p.value, 'BaseType') AS basetype,
  SQL_VARIANT_PROPERTY(p.value, 'Precision') AS precision,
  SQL_VARIANT_PROPERTY(p.value, 'Scale') AS scale,
  SQL_VARIANT_PROPERTY(p.value, 'Collation') AS collation,
  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') AS maxlength
FROM sys.extended_properties AS p
WHERE
  p.class = 3
ORDER BY
  schema_name,
  p.name";
		public const string ExtendedPropertiesForObject2005 = @"SELECT
  SCHEMA_NAME(o.schema_id) AS schema_name,
  o.name AS object_name,
  o.type,
  p.name,
  p.class,
  p.value AS property_value,
  SQL_VARIANT_PROPERTY(p.value, 'BaseType') AS basetype,
  SQL_VARIANT_PROPERTY(p.value, 'Precision') AS precision,
  SQL_VARIANT_PROPERTY(p.value, 'Scale') AS scale,
  SQL_VARIANT_PROPERTY(p.value, 'Collation') AS collation,
  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') AS maxlength
FROM sys.extended_properties AS p
JOIN sys.objects AS o ON p.major_id = o.object_id
WHERE
  p.class = 1 AND
  p.minor_id = 0 AND
  RTRIM(o.type) IN ({0}) AND
  p.name <> 'microsoft_database_tools_support'
ORDER BY
  schema_name,
  object_name,
  p.name";
		public const string ExtendedPropertiesForConstraint2005 = @"SELECT
  SCHEMA_NAME(o.schema_id) AS schema_name,
  o.name AS object_name,
  o.type,
  po.name AS parent_name,
  po.type AS parent_type,
  p.name,
  p.class,
  p.value AS property_value,
  SQL_VARIANT_PROPERTY(p.value, 'BaseType') AS basetype,
  SQL_VARIANT_PROPERTY(p.value, 'Precision') AS precision,
  SQL_VARIANT_PROPERTY(p.value, 'Scale') AS scale,
  SQL_VARIANT_PROPERTY(p.value, 'Collation') AS collation,
  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') AS maxlength
FROM sys.extended_properties AS p
JOIN sys.objects AS o ON p.major_id = o.object_id
JOIN sys.objects AS po ON po.object_id = o.parent_object_id
WHERE
  p.class = 1 AND
  p.minor_id = 0 AND
  RTRIM(o.type) IN ({0}) AND
  p.name <> 'microsoft_database_tools_support'
ORDER BY
  schema_name,
  object_name,
  p.name";
		public const string ExtendedPropertiesForColumn2005 = @"SELECT
  SCHEMA_NAME(o.schema_id) AS schema_name,
  p.class,
  o.name AS object_name,
  c.name AS column_name,
  o.type,
  p.name,
  p.value AS property_value,
  SQL_VARIANT_PROPERTY(p.value, 'BaseType') AS basetype,
  SQL_VARIANT_PROPERTY(p.value, 'Precision') AS precision,
  SQL_VARIANT_PROPERTY(p.value, 'Scale') AS scale,
  SQL_VARIANT_PROPERTY(p.value, 'Collation') AS collation,
  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') AS maxlength
FROM sys.extended_properties AS p
JOIN sys.objects AS o ON p.major_id = o.object_id
JOIN sys.columns AS c ON o.object_id = c.object_id AND p.minor_id = c.column_id
WHERE
  p.class = 1 AND
  p.minor_id > 0 AND
  RTRIM(o.type) IN ({0}) 
ORDER BY
  schema_name,
  object_name,
  p.minor_id,
  p.name";
		public const string ExtendedPropertiesForTypeColumn2008 = @"SELECT
  SCHEMA_NAME(o.schema_id) AS schema_name,
  o.name AS object_name,
  c.name AS column_name,
  p.name,
  p.class,
  p.value AS property_value,
  SQL_VARIANT_PROPERTY(p.value, 'BaseType') AS basetype,
  SQL_VARIANT_PROPERTY(p.value, 'Precision') AS precision,
  SQL_VARIANT_PROPERTY(p.value, 'Scale') AS scale,
  SQL_VARIANT_PROPERTY(p.value, 'Collation') AS collation,
  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') AS maxlength
FROM sys.extended_properties AS p
JOIN sys.table_types AS o ON p.major_id = o.user_type_id
JOIN sys.columns AS c ON o.type_table_object_id = c.object_id AND p.minor_id = c.column_id
WHERE p.class = 8 AND p.minor_id > 0 
ORDER BY
  schema_name,
  o.name,
  p.minor_id,
  p.name";
		public const string ExtendedPropertiesForIndex2005 = @"SELECT
  SCHEMA_NAME(o.schema_id) AS schema_name,
  o.name AS object_name,
  i.name AS index_name,
  o.type,
  p.name, 
  p.class,
  p.value AS property_value,
  SQL_VARIANT_PROPERTY(p.value, 'BaseType') AS basetype,
  SQL_VARIANT_PROPERTY(p.value, 'Precision') AS precision,
  SQL_VARIANT_PROPERTY(p.value, 'Scale') AS scale,
  SQL_VARIANT_PROPERTY(p.value, 'Collation') AS collation,
  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') AS maxlength
FROM sys.extended_properties AS p
JOIN sys.objects AS o ON p.major_id = o.object_id
JOIN sys.indexes AS i ON p.major_id = i.object_id AND p.minor_id = i.index_id
WHERE p.class = 7 AND p.minor_id > 0
ORDER BY
  schema_name,
  object_name,
  index_name,
  p.name";
		public const string ExtendedPropertiesForParameter2005 = @"SELECT
  SCHEMA_NAME(o.schema_id) AS schema_name,
  o.name AS object_name,
  pm.name AS parameter_name,
  p.class,
  o.type,
  p.name,
  p.value AS property_value,
  SQL_VARIANT_PROPERTY(p.value, 'BaseType') AS basetype,
  SQL_VARIANT_PROPERTY(p.value, 'Precision') AS precision,
  SQL_VARIANT_PROPERTY(p.value, 'Scale') AS scale,
  SQL_VARIANT_PROPERTY(p.value, 'Collation') AS collation,
  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') AS maxlength
FROM sys.extended_properties AS p
JOIN sys.objects AS o ON p.major_id = o.object_id
JOIN sys.parameters AS pm ON p.major_id = pm.object_id AND p.minor_id = pm.parameter_id
WHERE p.class = 2 AND p.minor_id > 0 
ORDER BY
  schema_name,
  object_name,
  pm.parameter_id,
  p.name";
		public const string ExtendedPropertiesForPrincipal2000 = @"SELECT
  dp.name AS principal_name
 ,CASE
    WHEN dp.isntgroup = 1 THEN 'G'
    WHEN dp.isntuser = 1 THEN 'U'
    WHEN dp.issqluser = 1 THEN 'S'
    WHEN dp.issqlrole = 1 THEN 'R'
    WHEN dp.isapprole = 1 THEN 'A'
  END AS type
 ,p.type AS class
 ,p.name
 ,p.value AS property_value
 ,SQL_VARIANT_PROPERTY(p.value, 'BaseType') AS basetype
 ,SQL_VARIANT_PROPERTY(p.value, 'Precision') AS [precision]
 ,SQL_VARIANT_PROPERTY(p.value, 'Scale') AS scale
 ,SQL_VARIANT_PROPERTY(p.value, 'Collation') AS collation
 ,SQL_VARIANT_PROPERTY(p.value, 'MaxLength') AS maxlength
FROM dbo.sysproperties AS p
INNER JOIN dbo.sysusers AS dp ON p.smallid = dp.uid
WHERE p.type = 2
ORDER BY dp.name, p.name";
		public const string ExtendedPropertiesForPrincipal2005 = @"SELECT
  dp.name AS principal_name,
  dp.type,
  p.class,
  p.name,
  p.value AS property_value,
  SQL_VARIANT_PROPERTY(p.value, 'BaseType') AS basetype,
  SQL_VARIANT_PROPERTY(p.value, 'Precision') AS [precision],
  SQL_VARIANT_PROPERTY(p.value, 'Scale') AS scale,
  SQL_VARIANT_PROPERTY(p.value, 'Collation') AS collation,
  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') AS maxlength
FROM sys.extended_properties AS p
JOIN sys.database_principals AS dp ON p.major_id = dp.principal_id
WHERE p.class = 4 
ORDER BY dp.name, p.name";
		public const string ExtendedPropertiesForPartititonFunction = @"SELECT
  pf.name AS function_name,
  p.name,
  p.class,
  p.value as property_value,
  SQL_VARIANT_PROPERTY(p.value, 'BaseType') as basetype,
  SQL_VARIANT_PROPERTY(p.value, 'Precision') as precision,
  SQL_VARIANT_PROPERTY(p.value, 'Scale') as scale,
  SQL_VARIANT_PROPERTY(p.value, 'Collation') as collation,
  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') as maxlength
FROM sys.extended_properties AS p
JOIN sys.partition_functions AS pf ON p.major_id = pf.function_id
WHERE
  p.class = 21 
ORDER BY
  pf.name,
  p.name";
		public const string ExtendedPropertiesForPartitionScheme2005 = @"SELECT
  ps.name AS scheme_name,
  p.name,
  p.class,
  p.value as property_value,
  SQL_VARIANT_PROPERTY(p.value, 'BaseType') AS basetype,
  SQL_VARIANT_PROPERTY(p.value, 'Precision') AS precision,
  SQL_VARIANT_PROPERTY(p.value, 'Scale') AS scale,
  SQL_VARIANT_PROPERTY(p.value, 'Collation') AS collation,
  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') AS maxlength
FROM sys.extended_properties AS p
JOIN sys.partition_schemes AS ps ON p.major_id = ps.data_space_id
WHERE
  p.class = 20
ORDER BY
  ps.name,
  p.name";
		public const string ExtendedPropertiesForXmlSchemaCollection2005 = @"SELECT
  SCHEMA_NAME(t.schema_id) AS schema_name,
  t.name AS object_name,
  p.name,
  p.class,
  p.value AS property_value,
  SQL_VARIANT_PROPERTY(p.value, 'BaseType') AS basetype,
  SQL_VARIANT_PROPERTY(p.value, 'Precision') AS precision,
  SQL_VARIANT_PROPERTY(p.value, 'Scale') AS scale,
  SQL_VARIANT_PROPERTY(p.value, 'Collation') AS collation,
  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') AS maxlength
FROM sys.extended_properties AS p
JOIN sys.xml_schema_collections AS t ON p.major_id = t.xml_collection_id
WHERE
  p.class = 10
ORDER BY
  schema_name,
  t.name,
  p.name";
		public const string ExtendedProperiesForMessageType = @"SELECT
  p.class,
  p.name,
  mt.name as parent,
  p.value as property_value,
  case when SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'numeric' OR SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'decimal' then CAST(p.value AS nvarchar(42)) else null end as string_value,
  mt.message_type_id as object_id,
  p.minor_id,
  SQL_VARIANT_PROPERTY(p.value, 'BaseType') as basetype,
  SQL_VARIANT_PROPERTY(p.value, 'Precision') as [precision],
  SQL_VARIANT_PROPERTY(p.value, 'Scale') as scale,
  SQL_VARIANT_PROPERTY(p.value, 'Collation') as collation,
  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') as maxlength,
  CASE WHEN SQL_VARIANT_PROPERTY(p.value, 'Collation') IS NULL THEN NULL ELSE DATABASEPROPERTYEX(DB_NAME(), 'Collation') END as dbcollation
FROM
  sys.extended_properties AS p
LEFT JOIN
  sys.service_message_types AS mt
  ON p.major_id = mt.message_type_id
WHERE
  p.class = 15 AND
  p.minor_id = 0
ORDER BY
  object_id,
  p.name";
		public const string ExtendedPropertiesForCertificate = @"
SELECT
  p.class,
  p.name,
  p.value as property_value,
  o.name as parent,
  p.minor_id,
  SQL_VARIANT_PROPERTY(p.value, 'BaseType') as basetype,
  SQL_VARIANT_PROPERTY(p.value, 'Precision') as [precision],
  SQL_VARIANT_PROPERTY(p.value, 'Scale') as scale,
  SQL_VARIANT_PROPERTY(p.value, 'Collation') as collation,
  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') as maxlength,
  CASE WHEN SQL_VARIANT_PROPERTY(p.value, 'Collation') IS NULL THEN NULL ELSE DATABASEPROPERTYEX(DB_NAME(), 'Collation') END as dbcollation
FROM
  sys.extended_properties AS p
LEFT JOIN
  sys.certificates AS o
  ON p.major_id = o.certificate_id
WHERE
  p.class = 25 AND
  p.minor_id = 0
ORDER BY
  p.name";
		public const string ExtendedPropertiesForContract = @"
SELECT
  p.class,
  p.name,
  sc.name as parent,
  p.value as property_value,
  case when SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'numeric' OR SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'decimal' then CAST(p.value AS nvarchar(42)) else null end as string_value,
  sc.service_contract_id as object_id,
  p.minor_id,
  SQL_VARIANT_PROPERTY(p.value, 'BaseType') as basetype,
  SQL_VARIANT_PROPERTY(p.value, 'Precision') as [precision],
  SQL_VARIANT_PROPERTY(p.value, 'Scale') as scale,
  SQL_VARIANT_PROPERTY(p.value, 'Collation') as collation,
  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') as maxlength,
  CASE WHEN SQL_VARIANT_PROPERTY(p.value, 'Collation') IS NULL THEN NULL ELSE DATABASEPROPERTYEX(DB_NAME(), 'Collation') END as dbcollation
FROM
  sys.extended_properties AS p
LEFT JOIN sys.service_contracts AS sc
  ON p.major_id = sc.service_contract_id
WHERE
  p.class = 16 AND
  p.minor_id = 0
ORDER BY
  sc.service_contract_id,
  p.name";
    public const string ExtendedProperiesForQueue = @"SELECT
  p.class,
  p.name,
  s.name as schema_name,
  q.name as parent,
  p.value as property_value,
  case when SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'numeric' OR SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'decimal' then CAST(p.value AS nvarchar(42)) else null end as string_value,
  q.object_id,
  p.minor_id,
  SQL_VARIANT_PROPERTY(p.value, 'BaseType') as basetype,
  SQL_VARIANT_PROPERTY(p.value, 'Precision') as [precision],
  SQL_VARIANT_PROPERTY(p.value, 'Scale') as scale,
  SQL_VARIANT_PROPERTY(p.value, 'Collation') as collation,
  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') as maxlength,
  CASE WHEN SQL_VARIANT_PROPERTY(p.value, 'Collation') IS NULL THEN NULL ELSE DATABASEPROPERTYEX(DB_NAME(), 'Collation') END as dbcollation
FROM
  sys.extended_properties AS p
LEFT JOIN sys.service_queues AS q
  ON p.major_id = q.object_id
INNER JOIN sys.schemas AS s
  ON s.schema_id = q.schema_id
WHERE
  p.class = 1 AND
  p.minor_id = 0 AND
  object_id IS NOT NULL
ORDER BY
  q.object_id,
  p.name";
		public const string ExtendedPropertiesForService = @"SELECT
  p.class,
  p.name,
  s.name as parent,
  p.value as property_value,
  case when SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'numeric' OR SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'decimal' then CAST(p.value AS nvarchar(42)) else null end as string_value,
  s.service_id as object_id,
  p.minor_id,
  SQL_VARIANT_PROPERTY(p.value, 'BaseType') as basetype,
  SQL_VARIANT_PROPERTY(p.value, 'Precision') as [precision],
  SQL_VARIANT_PROPERTY(p.value, 'Scale') as scale,
  SQL_VARIANT_PROPERTY(p.value, 'Collation') as collation,
  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') as maxlength,
  CASE WHEN SQL_VARIANT_PROPERTY(p.value, 'Collation') IS NULL THEN NULL ELSE DATABASEPROPERTYEX(DB_NAME(), 'Collation') END as dbcollation
FROM
  sys.extended_properties AS p
LEFT JOIN sys.services AS s
  ON p.major_id = s.service_id
WHERE
  p.class = 17 AND
  p.minor_id = 0
ORDER BY
  s.service_id,
  p.name";
		public const string ExtendedPropertiesForRoute = @"SELECT
  p.class,
  p.name,
  r.name as parent,
  p.value as property_value,
  case when SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'numeric' OR SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'decimal' then CAST(p.value AS nvarchar(42)) else null end as string_value,
  r.route_id as object_id,
  p.minor_id,
  SQL_VARIANT_PROPERTY(p.value, 'BaseType') as basetype,
  SQL_VARIANT_PROPERTY(p.value, 'Precision') as [precision],
  SQL_VARIANT_PROPERTY(p.value, 'Scale') as scale,
  SQL_VARIANT_PROPERTY(p.value, 'Collation') as collation,
  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') as maxlength,
  CASE WHEN SQL_VARIANT_PROPERTY(p.value, 'Collation') IS NULL THEN NULL ELSE DATABASEPROPERTYEX(DB_NAME(), 'Collation') END as dbcollation
FROM
  sys.extended_properties AS p
LEFT JOIN sys.routes AS r
  ON p.major_id = r.route_id
WHERE
  p.class = 19 AND
  p.minor_id = 0
ORDER BY
  r.route_id,
  p.name";
		public const string ExtendedPropertiesForRemoteServiceBinding = @"SELECT
  p.class,
  p.name,
  rsb.name as parent,
  p.value as property_value,
  case when SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'numeric' OR SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'decimal' then CAST(p.value AS nvarchar(42)) else null end as string_value,
  rsb.remote_service_binding_id as object_id,
  p.minor_id,
  SQL_VARIANT_PROPERTY(p.value, 'BaseType') as basetype,
  SQL_VARIANT_PROPERTY(p.value, 'Precision') as [precision],
  SQL_VARIANT_PROPERTY(p.value, 'Scale') as scale,
  SQL_VARIANT_PROPERTY(p.value, 'Collation') as collation,
  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') as maxlength,
  CASE WHEN SQL_VARIANT_PROPERTY(p.value, 'Collation') IS NULL THEN NULL ELSE DATABASEPROPERTYEX(DB_NAME(), 'Collation') END as dbcollation
FROM
  sys.extended_properties AS p
LEFT JOIN
  sys.remote_service_bindings AS rsb
  ON p.major_id = rsb.remote_service_binding_id
WHERE
  p.class = 18 AND
  p.minor_id = 0
ORDER BY
  object_id,
  p.name";
		public const string ExtendedPropertiesForEventNotifications = @"SELECT
  en.parent_id,
  p.class,
  en.name as parent,
  SCHEMA_NAME(q.schema_id) as schema_name,
  q.name as queue_name,
  p.name,
  p.value as property_value,
  case when SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'numeric' OR SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'decimal' then CAST(p.value AS nvarchar(42)) else null end as string_value,
  en.object_id,
  p.minor_id,
  SQL_VARIANT_PROPERTY(p.value, 'BaseType') as basetype,
  SQL_VARIANT_PROPERTY(p.value, 'Precision') as [precision],
  SQL_VARIANT_PROPERTY(p.value, 'Scale') as scale,
  SQL_VARIANT_PROPERTY(p.value, 'Collation') as collation,
  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') as maxlength,
  CASE WHEN SQL_VARIANT_PROPERTY(p.value, 'Collation') IS NULL THEN NULL ELSE DATABASEPROPERTYEX(DB_NAME(), 'Collation') END as dbcollation
FROM
  sys.extended_properties AS p
LEFT JOIN
  sys.event_notifications AS en
  ON p.major_id = en.object_id
LEFT JOIN
  sys.service_queues AS q
  ON en.parent_id = q.object_id
WHERE
  p.class = 1 AND
  p.minor_id = 0 AND
  en.object_id > 0
ORDER BY
  en.parent_id,
  en.name,
  p.name";
		public const string ExtendedPropertiesForDefaults2005 = @"SELECT
  d.object_id,
  p.class,
  p.name,
  p.value AS property_value,
  CASE WHEN SQL_VARIANT_PROPERTY(p.value, 'BaseType') IN ('numeric', 'decimal') THEN CAST(p.value AS NVARCHAR(42)) END AS string_value,
  p.minor_id,
  SQL_VARIANT_PROPERTY(p.value, 'BaseType') AS basetype,
  SQL_VARIANT_PROPERTY(p.value, 'Precision') AS precision,
  SQL_VARIANT_PROPERTY(p.value, 'Scale') AS scale,
  SQL_VARIANT_PROPERTY(p.value, 'Collation') AS collation,
  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') AS maxlength,
  CASE WHEN SQL_VARIANT_PROPERTY(p.value, 'Collation') IS NOT NULL THEN DATABASEPROPERTYEX(DB_NAME(), 'Collation') END AS dbcollation
FROM sys.objects AS d
JOIN sys.extended_properties AS p ON p.major_id = d.object_id
WHERE
  RTRIM(d.type) = 'D'
  AND p.class = 1
  AND d.object_id NOT IN (SELECT dc.object_id FROM sys.default_constraints AS dc)
ORDER BY
  SCHEMA_NAME(d.schema_id),
  d.name";
		public const string ExtendedPropertiesForAssymmetricKeys = @"SELECT
  p.class,
  p.name,
  p.value as property_value,
  case when SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'numeric' OR SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'decimal' then CAST(p.value AS nvarchar(42)) else null end as string_value,
  o.name as parent,
  p.minor_id,
  SQL_VARIANT_PROPERTY(p.value, 'BaseType') as basetype,
  SQL_VARIANT_PROPERTY(p.value, 'Precision') as [precision],
  SQL_VARIANT_PROPERTY(p.value, 'Scale') as scale,
  SQL_VARIANT_PROPERTY(p.value, 'Collation') as collation,
  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') as maxlength,
  CASE WHEN SQL_VARIANT_PROPERTY(p.value, 'Collation') IS NULL THEN NULL ELSE DATABASEPROPERTYEX(DB_NAME(), 'Collation') END as dbcollation
FROM
  sys.extended_properties AS p
LEFT JOIN
  sys.asymmetric_keys AS o
  ON p.major_id = o.asymmetric_key_id
WHERE
  p.class = 26 AND
  p.minor_id = 0
ORDER BY
  p.name";
		public const string ExtendedPropertiesForSymmetricKeys = @"SELECT
  p.class,
  p.name,
  p.value as property_value,
  case when SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'numeric' OR SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'decimal' then CAST(p.value AS nvarchar(42)) else null end as string_value,
  o.name as parent,
  p.minor_id,
  SQL_VARIANT_PROPERTY(p.value, 'BaseType') as basetype,
  SQL_VARIANT_PROPERTY(p.value, 'Precision') as [precision],
  SQL_VARIANT_PROPERTY(p.value, 'Scale') as scale,
  SQL_VARIANT_PROPERTY(p.value, 'Collation') as collation,
  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') as maxlength,
  CASE WHEN SQL_VARIANT_PROPERTY(p.value, 'Collation') IS NULL THEN NULL ELSE DATABASEPROPERTYEX(DB_NAME(), 'Collation') END as dbcollation
FROM
  sys.extended_properties AS p
LEFT JOIN
  sys.symmetric_keys AS o
  ON p.major_id = o.symmetric_key_id
WHERE
  p.class = 24 AND
  p.minor_id = 0
ORDER BY
  p.name";
		public const string ExtendedPropertiesForAssembly = @"SELECT
  p.class,
  p.name,
  p.value as property_value,
  case when SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'numeric' OR SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'decimal' then CAST(p.value AS nvarchar(42)) else null end as string_value,
  o.name as parent,
  p.minor_id,
  SQL_VARIANT_PROPERTY(p.value, 'BaseType') as basetype,
  SQL_VARIANT_PROPERTY(p.value, 'Precision') as [precision],
  SQL_VARIANT_PROPERTY(p.value, 'Scale') as scale,
  SQL_VARIANT_PROPERTY(p.value, 'Collation') as collation,
  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') as maxlength,
  CASE WHEN SQL_VARIANT_PROPERTY(p.value, 'Collation') IS NULL THEN NULL ELSE DATABASEPROPERTYEX(DB_NAME(), 'Collation') END as dbcollation
FROM
  sys.extended_properties AS p
LEFT JOIN
  sys.assemblies AS o
  ON p.major_id = o.assembly_id
WHERE
  p.class = 5 AND
  p.minor_id = 0
ORDER BY
  p.name";
		public const string ExtendedPropertiesForTableTypes = @"SELECT
  SCHEMA_NAME(o.schema_id) AS schema_name,
  o.name AS object_name,
  p.class,
  p.name,
  p.value as property_value,
  case when SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'numeric' OR SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'decimal' then CAST(p.value AS nvarchar(42)) else null end as string_value,
  p.minor_id,
  SQL_VARIANT_PROPERTY(p.value, 'BaseType') as basetype,
  SQL_VARIANT_PROPERTY(p.value, 'Precision') as [precision],
  SQL_VARIANT_PROPERTY(p.value, 'Scale') as scale,
  SQL_VARIANT_PROPERTY(p.value, 'Collation') as collation,
  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') as maxlength,
  CASE WHEN SQL_VARIANT_PROPERTY(p.value, 'Collation') IS NULL THEN NULL ELSE DATABASEPROPERTYEX(DB_NAME(), 'Collation') END as dbcollation
FROM
  sys.extended_properties AS p
LEFT JOIN
  sys.types AS o
  ON p.major_id = o.user_type_id
WHERE
  o.is_table_type = 'True' AND
  p.class = 6 AND
  p.minor_id = 0
ORDER BY
  p.name";
		public const string ExtendedPropertiesForUserTypes = @"SELECT
  SCHEMA_NAME(o.schema_id) AS schema_name,
  o.name AS object_name,
  p.class,
  p.name,
  p.value as property_value,
  case when SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'numeric' OR SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'decimal' then CAST(p.value AS nvarchar(42)) else null end as string_value,
  p.minor_id,
  SQL_VARIANT_PROPERTY(p.value, 'BaseType') as basetype,
  SQL_VARIANT_PROPERTY(p.value, 'Precision') as [precision],
  SQL_VARIANT_PROPERTY(p.value, 'Scale') as scale,
  SQL_VARIANT_PROPERTY(p.value, 'Collation') as collation,
  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') as maxlength,
  CASE WHEN SQL_VARIANT_PROPERTY(p.value, 'Collation') IS NULL THEN NULL ELSE DATABASEPROPERTYEX(DB_NAME(), 'Collation') END as dbcollation
FROM
  sys.extended_properties AS p
LEFT JOIN
  sys.types AS o
  ON p.major_id = o.user_type_id
WHERE
  o.is_user_defined = 'True' AND
  o.is_assembly_type = 'False' AND
  o.is_table_type = 'False' AND
  p.class = 6 AND
  p.minor_id = 0
ORDER BY
  p.name";
		public const string ExtendedPropertiesForUserTypes2005 = @"SELECT
  SCHEMA_NAME(o.schema_id) AS schema_name,
  o.name AS object_name,
  p.class,
  p.name,
  p.value as property_value,
  case when SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'numeric' OR SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'decimal' then CAST(p.value AS nvarchar(42)) else null end as string_value,
  p.minor_id,
  SQL_VARIANT_PROPERTY(p.value, 'BaseType') as basetype,
  SQL_VARIANT_PROPERTY(p.value, 'Precision') as [precision],
  SQL_VARIANT_PROPERTY(p.value, 'Scale') as scale,
  SQL_VARIANT_PROPERTY(p.value, 'Collation') as collation,
  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') as maxlength,
  CASE WHEN SQL_VARIANT_PROPERTY(p.value, 'Collation') IS NULL THEN NULL ELSE DATABASEPROPERTYEX(DB_NAME(), 'Collation') END as dbcollation
FROM
  sys.extended_properties AS p
LEFT JOIN
  sys.types AS o
  ON p.major_id = o.user_type_id
WHERE
  o.is_user_defined = 'True' AND
  o.is_assembly_type = 'False' AND
  p.class = 6 AND
  p.minor_id = 0
ORDER BY
  p.name";
		public const string ExtendedPropertiesForClrTypes = @"SELECT
  SCHEMA_NAME(o.schema_id) AS schema_name,
  o.name AS object_name,
  p.class,
  p.name,
  p.value as property_value,
  case when SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'numeric' OR SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'decimal' then CAST(p.value AS nvarchar(42)) else null end as string_value,
  p.minor_id,
  SQL_VARIANT_PROPERTY(p.value, 'BaseType') as basetype,
  SQL_VARIANT_PROPERTY(p.value, 'Precision') as [precision],
  SQL_VARIANT_PROPERTY(p.value, 'Scale') as scale,
  SQL_VARIANT_PROPERTY(p.value, 'Collation') as collation,
  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') as maxlength,
  CASE WHEN SQL_VARIANT_PROPERTY(p.value, 'Collation') IS NULL THEN NULL ELSE DATABASEPROPERTYEX(DB_NAME(), 'Collation') END as dbcollation
FROM
  sys.extended_properties AS p
LEFT JOIN
  sys.types AS o
  ON p.major_id = o.user_type_id
WHERE
  o.is_assembly_type = 'True' AND
  p.class = 6 AND
  p.minor_id = 0
ORDER BY
  p.name";
		public const string ExtendedPropertiesForApplicationRoles = @"SELECT
  p.class,
  p.name,
  p.value as property_value,
  case when SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'numeric' OR SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'decimal' then CAST(p.value AS nvarchar(42)) else null end as string_value,
  o.name as parent,
  p.minor_id,
  SQL_VARIANT_PROPERTY(p.value, 'BaseType') as basetype,
  SQL_VARIANT_PROPERTY(p.value, 'Precision') as [precision],
  SQL_VARIANT_PROPERTY(p.value, 'Scale') as scale,
  SQL_VARIANT_PROPERTY(p.value, 'Collation') as collation,
  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') as maxlength,
  CASE WHEN SQL_VARIANT_PROPERTY(p.value, 'Collation') IS NULL THEN NULL ELSE DATABASEPROPERTYEX(DB_NAME(), 'Collation') END as dbcollation
FROM
  sys.extended_properties AS p
LEFT JOIN sys.database_principals AS o ON p.major_id = o.principal_id
WHERE
  RTRIM(o.type) = 'A' AND
  p.class = 4 AND
  p.minor_id = 0
ORDER BY
  p.name";
		public const string FileGroup = @"SELECT
  name, type, is_default
FROM
  sys.filegroups";
		public const string Filegroups2000 = @"SELECT
  groupname AS name,
  'FG' AS type,
   CAST(status & 0x10 as BIT) is_default
FROM
  sysfilegroups";
		public const string File = @"SELECT
  db_name() AS database_name,
  COALESCE(f.is_default, 0) AS is_primary,
  f.name AS filegroup_name,
  df.file_id as file_id,
  df.name,
  df.physical_name,
  df.type,
  df.size size,
  FILEPROPERTY(df.name, 'SpaceUsed') usedsize,
  df.max_size as max_size,
  df.growth as growth,
  df.is_percent_growth
FROM
  sys.database_files df
LEFT
  JOIN sys.filegroups f ON df.data_space_id = f.data_space_id
ORDER BY
  file_id";
		public const string Files2000 = @"SELECT 
  DB_NAME() AS database_name,
  COALESCE(CAST(fg.status & 0x10 as BIT), 0) AS is_primary,
  fg.groupname filegroup_name,
  df.file_id as file_id,
  df.name,
  df.filename physical_name,
  CAST(df.status & 0x40 as INT) type,
  df.size,
  FILEPROPERTY(df.name, 'SpaceUsed') usedsize,
  df.maxsize max_size,
  df.growth,
  CAST(df.status & 0x100000 as BIT) is_percent_growth
FROM dbo.sysfiles df
  JOIN dbo.sysfilegroups fg
    ON df.groupid = fg.groupid
ORDER BY df.name";
		public const string ForeignKeys2000 = @"SELECT
  USER_NAME(t.uid) AS schema_name
 ,t.name AS parent_name
 ,fko.name AS name
 ,u.name AS referenced_schema
 ,rt.name AS referenced_table
 ,fki.UNIQUE_CONSTRAINT_NAME AS referenced_constraint
 ,fki.DELETE_RULE AS delete_referential_action_desc
 ,fki.UPDATE_RULE AS update_referential_action_desc
FROM (SELECT
    fkeyid
   ,rkeyid
   ,constid
  FROM dbo.sysforeignkeys
  GROUP BY fkeyid
          ,rkeyid
          ,constid) AS fk
LEFT JOIN sysobjects AS fko
  ON fko.id = fk.constid
LEFT JOIN sysobjects AS t
  ON fk.fkeyid = t.id
LEFT JOIN INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS AS fki
  ON fki.CONSTRAINT_NAME = fko.name
  AND fki.CONSTRAINT_SCHEMA = USER_NAME(t.uid)
LEFT JOIN sysobjects AS rt
  ON fk.rkeyid = rt.id
LEFT JOIN sysusers AS u
  ON u.uid = rt.uid
WHERE RTRIM(t.type) IN ('U')";
		public const string ForeignKeys = @"SELECT
    s.name AS schema_name
  , o.name AS parent_name
  , fk.name
  , fk.is_system_named
  , fk.is_not_for_replication
  , fk.is_disabled
  , fk.is_not_trusted
  , rs.name AS referenced_schema
  , rt.name AS referenced_table
  , rc.name AS referenced_constraint
  , fk.delete_referential_action_desc
  , fk.update_referential_action_desc
#if(is_2012&&!is_azure)#
  , CAST(CASE WHEN fsd.parent_object_id IS NULL THEN 0 ELSE 1 END AS bit) AS is_system
#endif#
FROM sys.foreign_keys fk
  JOIN sys.objects o ON o.object_id = fk.parent_object_id
  JOIN sys.schemas s ON o.schema_id = s.schema_id
  JOIN sys.objects rt ON rt.object_id = fk.referenced_object_id
  JOIN sys.schemas rs ON rt.schema_id = rs.schema_id
  LEFT JOIN sys.indexes rc ON rc.object_id = fk.referenced_object_id AND rc.index_id = fk.key_index_id
#if(is_2012&&!is_azure)#
  LEFT JOIN sys.filetable_system_defined_objects fsd ON fsd.parent_object_id = fk.parent_object_id AND fsd.object_id = fk.object_id
#endif#
ORDER BY s.name, parent_name, fk.name";
		public const string ForeignKeyColumns = @"SELECT
    s.name AS schema_name
  , o.name AS table_name
  , fk.name AS foreign_key
  , c.name AS column_name
  , rc.name AS referenced_column_name
FROM sys.foreign_key_columns fkc
  JOIN sys.foreign_keys fk ON fk.object_id = fkc.constraint_object_id
  JOIN sys.columns c ON c.object_id = fkc.parent_object_id AND c.column_id = fkc.parent_column_id
  JOIN sys.columns rc ON rc.object_id = fkc.referenced_object_id AND rc.column_id = fkc.referenced_column_id
  JOIN sys.objects o ON c.object_id = o.object_id
  JOIN sys.schemas s ON s.schema_id = o.schema_id
WHERE
#if(is_backup)#
  RTRIM(o.type) = 'U'
#else#
  o.type = 'U'
#endif#
  AND o.is_ms_shipped != 1
ORDER BY
  schema_name, table_name, foreign_key, fkc.constraint_column_id";
    public const string FulltextStoplist = @"SELECT
  sl.name,
  principals.name AS owner
FROM sys.fulltext_stoplists AS sl
INNER JOIN sys.database_principals AS principals ON principals.principal_id = sl.principal_id
ORDER BY sl.name";
		public const string FulltextStopwords = @"SELECT
  sl.name,
  sw.stopword,
  sw.language_id as lang
FROM sys.fulltext_stopwords AS sw
INNER JOIN sys.fulltext_stoplists AS sl ON sl.stoplist_id = sw.stoplist_id
ORDER BY sl.name, sw.language_id, sw.stopword";
		public const string FullTextCatalog2005 = @"SELECT
  fc.[name],
  fc.is_accent_sensitivity_on AS accent_sensitivity,
  fc.[path],
  fc.is_default,
  p.name as owner,
  ds.[name] AS filegroup
FROM sys.fulltext_catalogs fc
LEFT JOIN sys.data_spaces ds ON fc.data_space_id = ds.data_space_id
LEFT JOIN sys.database_principals p ON fc.principal_id = p.principal_id
ORDER BY fc.[name]";
		public const string FullTextCatalog2000 = @"SELECT
  [name],
  [path]
FROM sysfulltextcatalogs AS fc
ORDER BY fc.[name]";
		public const string Functions2000 = @"SELECT
  o.name AS routine_name,
  ssp.name AS schema_name,
  o.xtype AS function_type,
  NULL AS routine_definition,
  RTRIM(o.xtype) AS type,
  o.id AS object_id,
  CAST(COALESCE(OBJECTPROPERTYEX(o.id, 'IsQuotedIdentOn'),1) AS bit) AS uses_quoted_identifier,
  CAST(OBJECTPROPERTY(o.id, 'ExecIsAnsiNullsOn') AS bit) AS uses_ansi_nulls,
  CAST(OBJECTPROPERTY(o.id, 'IsSchemaBound') AS bit) AS schema_bound,
  0 AS null_on_null_input,
  NULL AS execute_as,
  NULL AS assembly_class,
  NULL AS assembly_method,
  NULL AS assembly_name,
  NULL AS execute_as_principal_id,
  OBJECTPROPERTY(o.id, 'IsEncrypted') encrypted,
  o.uid AS principal_id,
  OBJECTPROPERTY(o.id, N'IsMSShipped') AS isSystem
FROM dbo.sysobjects AS o
INNER JOIN dbo.sysusers AS ssp ON ssp.uid = o.uid
WHERE o.xtype IN ('FN', 'TF', 'IF')
ORDER BY schema_name, routine_name";
		public const string Functions2005 = @"SELECT
  o.name AS routine_name,
  schemas.name AS schema_name,
  o.type AS function_type,
  RTRIM(o.type) AS type,
  COALESCE(p2.name,p3.name) AS execute_as,
  sm.uses_quoted_identifier,
  sm.uses_ansi_nulls,
  o.object_id,
  CASE WHEN sm.is_schema_bound IS NULL THEN CAST(0 AS bit) ELSE sm.is_schema_bound END AS schema_bound,
  CASE WHEN o.type IN ('FN','IF','TF') THEN sm.definition ELSE NULL END AS routine_definition,
  COALESCE(OBJECTPROPERTY(o.object_id, 'IsEncrypted'), CAST(0 AS bit)) encrypted,
  COALESCE(OBJECTPROPERTY(o.object_id, 'ExecIsWithNativeCompilation'), CAST(0 AS bit)) native_compiled,
  CASE WHEN o.type IN ('FN','IF','TF') THEN sm.null_on_null_input ELSE am.null_on_null_input END AS null_on_null_input,
  CASE WHEN o.type IN ('AF','FS','FT') THEN ass.name ELSE NULL END AS assembly_name,
  CASE WHEN o.type IN ('AF','FS','FT') THEN am.assembly_class ELSE NULL END AS assembly_class,
  CASE WHEN o.type IN ('AF','FS','FT') THEN am.assembly_method ELSE NULL END AS assembly_method,
  CASE WHEN o.type IN ('AF','FS','FT') THEN am.execute_as_principal_id ELSE sm.execute_as_principal_id END AS execute_as_principal_id,
  o.principal_id AS principal_id,
  isnull(p1.name, N'') AS principal_name,
  o.is_ms_shipped AS isSystem
FROM sys.objects AS o
  INNER JOIN sys.schemas AS schemas ON schemas.schema_id = o.schema_id
  LEFT JOIN sys.sql_modules AS sm ON o.object_id = sm.object_id
  LEFT JOIN sys.assembly_modules AS am ON o.object_id = am.object_id
  LEFT JOIN sys.database_principals p1 ON p1.principal_id = o.principal_id
  LEFT JOIN sys.database_principals p2 ON p2.principal_id=am.execute_as_principal_id
  LEFT JOIN sys.database_principals p3 ON p3.principal_id=sm.execute_as_principal_id
  LEFT JOIN sys.assemblies AS ass ON ass.assembly_id = am.assembly_id
WHERE o.type IN ('FN','IF','TF','AF','FS','FT')
ORDER BY schema_name, routine_name;";
		public const string Functions2005Azure = @"SELECT
  o.name AS routine_name,
  schemas.name AS schema_name,
  o.type AS function_type,
  RTRIM(o.type) AS type,
  p3.name AS execute_as,
  sm.uses_quoted_identifier,
  sm.uses_ansi_nulls,
  o.object_id,
  CASE WHEN sm.is_schema_bound IS NULL THEN CAST(0 AS bit) ELSE sm.is_schema_bound END AS schema_bound,
  CASE WHEN o.type IN ('FN','IF','TF') THEN sm.definition ELSE NULL END AS routine_definition,
  COALESCE(OBJECTPROPERTY(o.object_id, 'IsEncrypted'), CAST(0 AS bit)) encrypted,
  COALESCE(OBJECTPROPERTY(o.object_id, 'ExecIsWithNativeCompilation'), CAST(0 AS bit)) native_compiled,
  CASE WHEN o.type IN ('FN','IF','TF') THEN sm.null_on_null_input ELSE NULL END AS null_on_null_input,
  NULL AS assembly_name,
  NULL AS assembly_class,
  NULL AS assembly_method,
  sm.execute_as_principal_id AS execute_as_principal_id,
  o.principal_id AS principal_id,
  isnull(p1.name, N'') AS principal_name,
  o.is_ms_shipped AS isSystem
FROM sys.objects AS o
  INNER JOIN sys.schemas AS schemas ON schemas.schema_id = o.schema_id
  LEFT JOIN sys.sql_modules AS sm ON o.object_id = sm.object_id
  LEFT JOIN sys.database_principals p1 ON p1.principal_id = o.principal_id
  LEFT JOIN sys.database_principals p3 ON p3.principal_id=sm.execute_as_principal_id
WHERE o.type IN ('FN','IF','TF','AF','FS','FT')
ORDER BY schema_name, routine_name";
		public const string FunctionsParameters2000 = @"SELECT
  ssp.name AS schema_name,
  o.name as function_name,
  pm.name AS parameter_name,
  ISNULL(COLUMNPROPERTY(pm.id, pm.name, 'IsOutParam'), 1) AS is_output,
  null AS default_value,
  0 AS is_readonly,
  u.name AS type_name,
  u.prec AS type_precision,
  u.scale AS type_scale,
  u.allownulls AS is_nullable,
  s.name AS type_schema_name,
  u.length as type_length,
  CAST((CASE WHEN u.xusertype > 256 THEN 1 ELSE 0 END) AS bit) AS is_user_defined,
  NULL AS xml_schema_collection,
  NULL xml_schema_collection_schema,
  0 AS is_xml_document
FROM dbo.syscolumns pm
  LEFT JOIN dbo.sysobjects o ON pm.id = o.id
  LEFT JOIN dbo.sysusers AS ssp ON ssp.uid = o.uid
  LEFT JOIN dbo.systypes AS u ON u.xusertype = pm.xusertype
  INNER JOIN dbo.sysusers AS s ON s.uid = u.uid
WHERE (RTRIM(o.xtype)='FN' OR (RTRIM(o.xtype) IN ('IF','TF') AND pm.number > 0)) AND o.status > 0
ORDER BY schema_name, function_name, pm.colid;";
		public const string FunctionsParameters2005 = @"SELECT
  s.name AS schema_name,
  o.name AS function_name,
  p.name AS parameter_name,
  p.is_output AS is_output,
  CAST(p.default_value AS varchar) AS default_value,
#if(is_2008)#
  p.is_readonly,
#else#
  0 AS is_readonly,
#endif#
  t.name AS type_name,
  t.precision AS type_precision,
  p.scale AS type_scale,
  t.is_nullable,
  t.is_user_defined,
  CASE WHEN t.name IN (N'nchar', N'nvarchar') AND p.max_length <> -1 THEN p.max_length/2 ELSE p.max_length END AS type_length,
  ss.name AS type_schema_name,
#if(!is_azure_synapse)#
  CASE WHEN p.xml_collection_id <> 0 THEN x.name ELSE null END AS xml_schema_collection,
  CASE WHEN p.xml_collection_id <> 0 THEN sss.name ELSE null END AS xml_schema_collection_schema,
#endif#
  p.is_xml_document AS is_xml_document
FROM sys.parameters AS p
  INNER JOIN sys.objects AS o ON o.object_id = p.object_id
  INNER JOIN sys.types AS t ON p.user_type_id = t.user_type_id
  INNER JOIN sys.schemas AS s ON s.schema_id = o.schema_id
  INNER JOIN sys.schemas AS ss ON ss.schema_id = t.schema_id
#if(!is_azure_synapse)#
  LEFT JOIN sys.xml_schema_collections AS x ON x.xml_collection_id = p.xml_collection_id
  LEFT JOIN sys.schemas AS sss ON sss.schema_id = x.schema_id
#endif#
WHERE o.type IN ('FN','IF','TF','AF','FS','FT')
ORDER BY schema_name, function_name, p.parameter_id;";
		public const string FunctionIndexConstraints2005 = @"SELECT
    s.name AS schema_name
  , o.name AS parent_name
  , i.name
  , RTRIM(k.type) AS type
  , CAST(COALESCE(k.is_system_named, 0) AS BIT) AS is_system_named
  , i.is_disabled
  , i.is_unique
  , i.is_unique_constraint
  , i.is_padded
  , i.fill_factor
  , i.ignore_dup_key
  , st.no_recompute AS is_statistic_no_recompute
  , i.allow_row_locks
  , i.allow_page_locks
  , i.type AS index_type
#if(is_2008)#
  , i.filter_definition
#else#
  , null AS filter_definition
#endif#
#if(is_2012)#
  , CAST(CASE WHEN fsd.parent_object_id IS NULL THEN 0 ELSE 1 END AS bit) AS is_system
#else#
  , null AS is_system
#endif#
FROM sys.objects AS t
INNER JOIN sys.indexes AS i
  ON (i.index_id > '0'
  AND i.is_hypothetical = 0)
  AND (i.object_id = t.object_id)
LEFT JOIN sys.objects AS o
  ON i.object_id = o.object_id
LEFT JOIN sys.schemas AS s
  ON o.schema_id = s.schema_id
LEFT JOIN sys.stats AS st
  ON st.stats_id = i.index_id
  AND st.object_id = i.object_id
LEFT JOIN sys.key_constraints AS k
  ON k.parent_object_id = i.object_id
  AND k.unique_index_id = i.index_id
#if(is_2012)#
LEFT JOIN sys.filetable_system_defined_objects fsd
  ON fsd.parent_object_id = k.parent_object_id
  AND fsd.object_id = k.object_id
#endif#
WHERE o.type IN ('FN', 'IF', 'TF', 'AF', 'FS', 'FT')
AND i.index_id > 0
AND i.is_hypothetical = 0
ORDER BY schema_name, parent_name, i.name";
		public const string FunctionIndexConstraints2005Azure = @"
SELECT
    s.name AS schema_name
  , o.name AS parent_name
  , i.name
  , RTRIM(k.type) AS type
  , CAST(COALESCE(k.is_system_named, 0) AS BIT) AS is_system_named
  , i.is_disabled
  , i.is_unique
  , i.is_unique_constraint
  , i.is_padded
  , i.fill_factor
  , i.ignore_dup_key
  , st.no_recompute AS is_statistic_no_recompute
  , i.allow_row_locks
  , i.allow_page_locks
  , i.type AS index_type
  , null AS is_system
#if(is_2008)#
  , i.filter_definition
#else#
  , null AS filter_definition
#endif#
FROM sys.objects AS t
INNER JOIN sys.indexes AS i
  ON (i.index_id > '0'
  AND i.is_hypothetical = 0)
  AND (i.object_id = t.object_id)
LEFT JOIN sys.objects AS o
  ON i.object_id = o.object_id
LEFT JOIN sys.schemas AS s
  ON o.schema_id = s.schema_id
LEFT JOIN sys.stats AS st
  ON st.stats_id = i.index_id
  AND st.object_id = i.object_id
LEFT JOIN sys.key_constraints AS k
  ON k.parent_object_id = i.object_id
  AND k.unique_index_id = i.index_id
WHERE o.type IN ('FN', 'IF', 'TF', 'AF', 'FS', 'FT')
AND i.index_id > 0
AND i.is_hypothetical = 0
ORDER BY schema_name, parent_name, i.name";
		public const string IndexColumns2000 = @"SELECT
    schemas.name AS schema_name
  , o.name AS object_name
  , i.name AS index_name
  , c.name AS column_name
  , INDEXKEY_PROPERTY(k.id, k.indid , k.keyno, 'IsDescending') AS is_descending
FROM
  dbo.sysindexes i
  INNER JOIN dbo.sysindexkeys k ON i.id = k.id AND i.indid = k.indid
  INNER JOIN dbo.syscolumns c ON c.id = i.id AND k.colid = c.colid
  INNER JOIN dbo.sysobjects AS o ON c.id = o.id
  INNER JOIN dbo.sysusers AS schemas ON o.uid = schemas.uid
WHERE
  RTRIM(o.type) IN ({0}) AND
  o.status > 0 AND
  INDEXPROPERTY(i.id, i.name, 'IsStatistics') = 0 AND
  (c.number = 0 AND c.name <> '')
ORDER BY schemas.name, o.name, i.name, k.indid, k.keyno";
		public const string IndexColumns2005 = @"SELECT
    schemas.name AS schema_name
  , o.name AS object_name
  , i.name AS index_name
  , clmns.name AS column_name
  , ic.is_descending_key AS is_descending
  , CASE WHEN ic.partition_ordinal = 0 THEN 0 ELSE 1 END AS is_partitioning_column
  , ic.is_included_column AS is_included_column
FROM sys.objects o
  INNER JOIN (SELECT * FROM sys.indexes WHERE index_id > 0 AND is_hypothetical = 0) i ON i.object_id = o.object_id
  INNER JOIN (SELECT * FROM sys.index_columns WHERE column_id > 0) ic ON ic.index_id = CAST(i.index_id AS int) AND ic.object_id = i.object_id
  INNER JOIN sys.columns clmns ON clmns.object_id = ic.object_id AND clmns.column_id = ic.column_id
  INNER JOIN sys.schemas schemas ON o.schema_id = schemas.schema_id
WHERE
#if(is_backup)#
  RTRIM(o.type) IN ({0})
#else#
  o.type IN ({0})
#endif#
ORDER BY
  schemas.name, o.name, i.name, i.index_id, ic.key_ordinal, ic.index_column_id";
		public const string FulltextIndexColumns = @"SELECT
  SCHEMA_NAME(objects.schema_id) AS schema_name,
  objects.name AS parent_name,
  fullTextColumns.[name] AS column_name,
  index_columns.language_id AS language,
#if(is_2012)#
  index_columns.statistical_semantics,
#endif#
  columns.[name] AS type_column_name
FROM sys.fulltext_index_columns AS index_columns
JOIN sys.columns AS fullTextColumns
  ON index_columns.column_id = fullTextColumns.column_id AND index_columns.[object_id] = fullTextColumns.[object_id]
JOIN sys.objects AS objects
  ON fullTextColumns.[object_id] = objects.[object_id]
LEFT JOIN sys.columns AS columns
  ON columns.column_id = index_columns.type_column_id
  AND columns.[object_id] = fullTextColumns.[object_id]
JOIN sys.schemas AS schemas ON schemas.schema_id = objects.schema_id
WHERE
#if(is_backup)#
  RTRIM(objects.type) IN ({0})
#else#
  objects.type IN ({0})
#endif#
ORDER BY schemas.name, objects.name";
		public const string FulltextIndexColumns2000 = @"SELECT
  USER_NAME(tbl.uid) AS schema_name,
  tbl.name AS parent_name,
  cols.name AS column_name,
  cols.[language],
  type_cols.name AS type_column_name
FROM sysindexes AS si
JOIN sysobjects AS tbl ON si.id = tbl.id
JOIN dbo.syscolumns AS cols
    ON COLUMNPROPERTY(si.id, cols.name, 'IsFulltextIndexed') <> 0 AND cols.id = si.id
LEFT JOIN dbo.syscolumns AS type_cols
    ON COLUMNPROPERTY(si.id, type_cols.name, 'IsTypeForFullTextBlob') <> 0 AND type_cols.id = si.id
WHERE
  INDEXPROPERTY(si.id, si.name, 'IsFulltextKey') <> 0
  AND tbl.type = {0}
ORDER BY schema_name, tbl.name";
		public const string IndexesConstraints2000 = @"SELECT
  c.*
FROM (SELECT
    stbl.name AS schema_name
   ,i.name AS name
   ,CASE
      WHEN i.indid = 1 THEN 1
      ELSE 2
    END AS index_type
   ,tbl.name AS parent_name
   ,RTRIM(COALESCE(s_obj.xtype, 'IX')) AS type
   ,CAST(CASE
      WHEN COALESCE(s_obj.id, 0) = 0 THEN 0
      ELSE 1
    END AS BIT) AS is_unique_constraint
   ,CAST(COALESCE(i.status & 2, 0) AS BIT) AS is_unique
   ,i.OrigFillFactor AS fill_factor
   ,fgi.groupname AS file_group
   ,CAST(fgi.status & 16 AS BIT) AS is_default_filegroup
   ,CAST(COALESCE(s_obj.status & 4, 0) AS BIT) AS is_system_named
   ,NULL AS is_disabled
   ,CAST(CASE
      WHEN (i.status & 16777216) <> 0 THEN 1
      ELSE 0
    END AS BIT) AS is_statistic_no_recompute
   ,NULL AS is_statistic_incremental
   ,CAST(CASE
      WHEN (i.status & 256) <> 0 THEN 1
      ELSE 0
    END AS BIT) AS is_padded
   ,CAST(CASE
      WHEN 0 != (i.status & 1) THEN 1
      ELSE 0
    END AS BIT) AS ignore_dup_key
  , null AS is_system
  FROM dbo.sysobjects AS tbl
  INNER JOIN dbo.sysusers AS stbl
    ON stbl.uid = tbl.uid
  INNER JOIN (SELECT
      *
    FROM dbo.sysindexes
    WHERE indid > 0
    AND indid < 255
    AND INDEXPROPERTY(id, name, 'IsStatistics') = 0) AS i
    ON i.id = tbl.id
  LEFT OUTER JOIN dbo.sysfilegroups AS fgi
    ON fgi.groupid = i.groupid
  LEFT OUTER JOIN (SELECT
      *
    FROM dbo.sysobjects
    WHERE xtype IN ('PK', 'UQ')) AS s_obj
    ON s_obj.parent_obj = i.id
    AND s_obj.name = i.name
  WHERE RTRIM(tbl.type) IN ('U')
  AND tbl.status > 0
  UNION ALL
  SELECT
    stbl.name
   ,cstr.name
   ,NULL AS index_type
   ,tbl.name AS parent_name
   ,RTRIM(cstr.type) AS type
   ,NULL AS is_unique_constraint
   ,NULL AS is_unique
   ,NULL AS fill_factor
   ,NULL AS file_group
   ,NULL AS is_default_filegroup
   ,CAST(cstr.status & 4 AS BIT) AS is_system_named
   ,CAST(OBJECTPROPERTY(cstr.id, 'CnstIsDisabled') AS BIT) AS is_disabled
   ,NULL AS is_statistic_no_recompute
   ,NULL AS is_statistic_incremental
   ,NULL AS is_padded
   ,NULL AS ignore_dup_key
   ,NULL AS is_system
  FROM dbo.sysobjects AS tbl
  JOIN dbo.sysusers AS stbl
    ON stbl.uid = tbl.uid
  JOIN (SELECT
      *
    FROM dbo.sysobjects
    WHERE type IN ('C', 'D')) AS cstr
    ON cstr.parent_obj = tbl.id
  WHERE tbl.status > 0
  AND tbl.type IN ('U')) AS c
UNION ALL
SELECT
  USER_NAME(t.uid) AS schema_name
 ,fko.name AS name
 ,NULL AS index_type
 ,t.name AS parent_name
 ,'F' AS type
 ,NULL AS is_unique_constraint
 ,NULL AS is_unique
 ,NULL AS fill_factor
 ,NULL AS file_group
 ,NULL AS is_default_filegroup
 ,CAST(fko.status & 4 AS BIT) AS is_system_named
 ,CAST(OBJECTPROPERTY(fk.constid, 'CnstIsDisabled') AS BIT) AS is_disabled
 ,NULL AS is_statistic_no_recompute
 ,NULL AS is_statistic_incremental
 ,NULL AS is_padded
 ,NULL AS ignore_dup_key
 ,NULL AS is_system
FROM (SELECT
    fkeyid
   ,rkeyid
   ,constid
  FROM dbo.sysforeignkeys
  GROUP BY fkeyid
          ,rkeyid
          ,constid) AS fk
LEFT JOIN sysobjects AS fko
  ON fko.id = fk.constid
LEFT JOIN sysobjects AS t
  ON fk.fkeyid = t.id
WHERE RTRIM(t.type) IN ('U')
ORDER BY schema_name, parent_name, name";
		public const string IndexesConstraints = @"SELECT
    s.name AS schema_name
  , o.name AS parent_name
  , i.name
  , RTRIM(COALESCE(k.type, 'IX')) AS type
  , CAST(COALESCE(k.is_system_named, 0) AS bit) AS is_system_named
  , i.is_disabled
  , i.is_unique
  , i.is_unique_constraint
  , i.type AS index_type
  , i.is_padded
  , i.fill_factor
  , i.ignore_dup_key
#if(is_2014||is_azure)#
  , isnull(st.is_incremental, 0) AS is_statistic_incremental
#endif#
#if(is_2008||is_azure)#
  , isnull(st.no_recompute, 0) AS is_statistic_no_recompute
  , i.filter_definition
#else#
  , COALESCE(st.no_recompute, 0) AS is_statistic_no_recompute
#endif#
  , i.allow_row_locks
  , i.allow_page_locks
#if(!is_azure_synapse)#
  , CASE WHEN 'PS' = dps.type THEN dps.name ELSE '' END AS partition_scheme
  , CASE WHEN 'FG' = dps.type THEN dps.name ELSE '' END AS file_group
  , dps.is_default AS is_default_filegroup
  , COALESCE(xi2.name, '') AS parent_index
  , xi.secondary_type_desc
#if(is_2008&&!is_azure)#
  , CASE WHEN 'FD' = dfs.type THEN dfs.name ELSE '' END AS filestream_filegroup
  , CASE WHEN 'PS' = dfs.type THEN dfs.name ELSE '' END AS filestream_partitionscheme
#endif#
#endif#
#if(is_2012&&!is_azure)#
  , CAST(CASE WHEN fsd.parent_object_id IS NULL THEN 0 ELSE 1 END AS bit) AS is_system
#else#
  , null AS is_system
#endif#
#if(is_2014&&!is_azure_synapse)#
  , h.bucket_count
#endif#
FROM sys.indexes i
#if(is_2014&&!is_azure_synapse)#
  LEFT JOIN sys.hash_indexes h ON i.object_id = h.object_id AND h.index_id = i.index_id
#endif#
  JOIN sys.tables o ON i.object_id = o.object_id
  JOIN sys.schemas s ON o.schema_id = s.schema_id
  LEFT JOIN sys.key_constraints k ON k.parent_object_id = i.object_id AND k.unique_index_id = i.index_id
#if(is_2008||is_azure)#
  LEFT JOIN sys.stats st ON st.stats_id = i.index_id AND st.object_id = i.object_id
#else#
  LEFT JOIN (SELECT * FROM sys.stats WHERE no_recompute = 1) st ON st.name = i.name
#endif#
#if(!is_azure_synapse)#
  LEFT JOIN sys.xml_indexes xi ON xi.object_id = i.object_id AND xi.index_id = i.index_id
  LEFT JOIN sys.xml_indexes xi2 ON xi2.object_id = xi.object_id AND xi2.index_id = xi.using_xml_index_id
#if(is_2008&&!is_azure)#
  LEFT JOIN sys.data_spaces dfs ON dfs.data_space_id = o.filestream_data_space_id
#endif#
  LEFT JOIN sys.data_spaces dps ON dps.data_space_id = i.data_space_id
#if(is_2012&&!is_azure)#
  LEFT JOIN sys.filetable_system_defined_objects fsd ON fsd.parent_object_id = k.parent_object_id AND fsd.object_id = k.object_id
#endif#
#endif#
WHERE
  i.index_id > 0
  AND i.is_hypothetical = 0
#if(is_backup)#
  AND RTRIM(o.type) IN ('U', 'IT')
#else#
  AND o.type IN ('U', 'IT')
#endif#
ORDER BY s.name, parent_name, i.name";
		public const string SpatialIndexesProperties = @"SELECT
    s.name AS schema_name
  , t.name AS parent_name
  , si.name
  , si.tessellation_scheme
  , CAST(COALESCE(sit.bounding_box_xmax,0) AS float(53)) AS boundingbox_xmax
  , CAST(COALESCE(sit.bounding_box_xmin,0) AS float(53)) AS boundingbox_xmin
  , CAST(COALESCE(sit.bounding_box_ymax,0) AS float(53)) AS boundingbox_ymax
  , CAST(COALESCE(sit.bounding_box_ymin,0) AS float(53)) AS boundingbox_ymin
  , sit.level_1_grid_desc AS grid_level1
  , sit.level_2_grid_desc AS grid_level2
  , sit.level_3_grid_desc AS grid_level3
  , sit.level_4_grid_desc AS grid_level4
  , sit.cells_per_object
FROM sys.spatial_indexes AS si
JOIN sys.spatial_index_tessellations AS sit ON si.object_id = sit.object_id AND si.index_id = sit.index_id
JOIN sys.tables AS t ON si.object_id = t.object_id
JOIN sys.schemas s ON t.schema_id = s.schema_id
ORDER BY
  schema_name, parent_name, si.name";
		public const string FulltextIndexes = @"SELECT
  o.name AS parent_name
, SCHEMA_NAME(o.schema_id) AS schema_name
, i.name AS index_name
, fi.is_enabled AS is_enabled
, fi.change_tracking_state AS change_tracking_state
, fi.crawl_type AS population_type
, fc.name AS fulltext_catalog
#if(is_2008)#
, COALESCE(fi.stoplist_id, -1) AS stoplist_value
, fs.name AS stoplist_name
#if(is_2012)#
, rspl.name AS property_list
#endif#
, ds.name AS file_group
#endif#
FROM sys.fulltext_indexes fi
JOIN sys.objects o ON fi.object_id = o.object_id
JOIN sys.indexes i ON o.object_id = i.object_id AND fi.unique_index_id = i.index_id
JOIN sys.fulltext_catalogs fc ON fi.fulltext_catalog_id = fc.fulltext_catalog_id
#if(is_2008)#
LEFT JOIN sys.fulltext_stoplists fs ON fi.stoplist_id <> 0 AND fi.stoplist_id = fs.stoplist_id
#if(is_2012)#
LEFT JOIN sys.registered_search_property_lists rspl ON fi.property_list_id = rspl.property_list_id
#endif#
JOIN sys.data_spaces ds ON fi.data_space_id = ds.data_space_id
#endif#
WHERE
#if(is_backup)#
  RTRIM(o.type) IN ({0})
#else#
  o.type IN ({0})
#endif#
ORDER BY schema_name, o.name";
		public const string FulltextIndexes2000 = @"SELECT
  USER_NAME(tbl.uid) AS schema_name,
  tbl.name AS parent_name,
  CAST(OBJECTPROPERTY(tbl.id,'TableHasActiveFulltextIndex') AS bit) AS is_enabled,
  cat.name AS fulltext_catalog,
  OBJECTPROPERTY(tbl.id, 'TableFullTextPopulateStatus') AS population_type,
  COALESCE(OBJECTPROPERTY(tbl.id,'TableFullTextBackgroundUpdateIndexOn'), 0) + COALESCE(OBJECTPROPERTY(tbl.id,'TableFullTextChangeTrackingOn'), 0) AS [change_tracking_state],
  si.name AS index_name
FROM
  dbo.sysobjects AS tbl
  INNER JOIN sysfulltextcatalogs AS cat ON (cat.ftcatid = OBJECTPROPERTY(tbl.id, 'TableFullTextCatalogId')) AND (1=CAST(OBJECTPROPERTY(tbl.id, 'TableFullTextCatalogId') AS bit))
  INNER JOIN sysindexes AS si ON si.id = tbl.id and INDEXPROPERTY(tbl.id, si.name, 'IsFulltextKey') <> 0
WHERE tbl.type = {0}
ORDER BY USER_NAME(tbl.uid), tbl.name";
		public const string Login2000 = @"SELECT
  s.name
 ,s.sid
 ,s.dbname AS default_database_name
 ,s.language AS default_language_name
 ,s.password AS password_hash
FROM syslogins s";
		public const string Login = @"SELECT
  princ.name,
  princ.sid,
  princ.type,
  princ.default_database_name,
  princ.default_language_name,
  COALESCE(logins.is_policy_checked, 0) as is_policy_checked,
  COALESCE(logins.is_expiration_checked, 0) as is_expiration_checked,
  logins.password_hash,
  princ.is_disabled,
  CASE princ.type
  WHEN 'C' THEN certs.name
  WHEN 'K' THEN asm_keys.name
   ELSE ''
END as sourceName
FROM
  sys.server_principals princ
LEFT JOIN
  sys.sql_logins logins
ON
  princ.principal_id = logins.principal_id
LEFT JOIN
  sys.asymmetric_keys asm_keys
ON 
  princ.sid = asm_keys.sid
LEFT JOIN
  sys.certificates certs
ON 
  princ.sid = certs.sid
WHERE
  princ.type <> 'G' AND princ.type <> 'R'
ORDER BY
  princ.name";
		public const string LoginAzure = @"SELECT
  logins.name,
  logins.principal_id,
  logins.sid,
  logins.type,
  logins.type_desc,
  logins.is_disabled,
  logins.create_date,
  logins.modify_date,
  logins.default_database_name,
  logins.default_language_name,
  COALESCE(logins.is_policy_checked, 0) as is_policy_checked,
  COALESCE(logins.is_expiration_checked, 0) as is_expiration_checked,
  logins.password_hash,
  '' as sourceName
FROM 
  sys.sql_logins logins
ORDER BY
  logins.name";
		public const string PartitionFunction = @"SELECT
  pf.name as name,
  pf.boundary_value_on_right AS is_right_range,
  CASE WHEN t.name IN (N'nchar', N'nvarchar') THEN pp.max_length/2 ELSE pp.max_length END AS type_length,
  pp.precision,
  pp.scale,
  t.name as type_name,
  t.scale AS type_scale,
  t.precision AS type_precision,
  t.is_user_defined,
  s.name AS type_schema_name
FROM sys.partition_functions as pf
INNER JOIN sys.partition_parameters as pp ON pf.function_id = pp.function_id
INNER JOIN sys.types as t ON pp.system_type_id = t.system_type_id AND t.system_type_id=t.user_type_id
INNER JOIN sys.schemas s ON t.schema_id = s.schema_id
ORDER BY pf.name";
		public const string PartitionFunctionRange = @"SELECT
  pr.value as partition_value,
  pf.name
FROM sys.partition_range_values pr
INNER JOIN sys.partition_functions pf ON pf.function_id = pr.function_id
ORDER BY pf.name, pr.parameter_id, pr.boundary_id";
		public const string PartitionScheme = @"SELECT
  schemas.name,
  schemas.is_default,
  schemas.data_space_id as object_id,
  functions.name as [functionName],
  schemaTypeQuery.destination_type
FROM sys.partition_schemes schemas
LEFT JOIN sys.partition_functions functions ON functions.function_id=schemas.function_id
INNER JOIN
(
  SELECT DISTINCT
    partit_schemas.data_space_id AS partit_schema_id,
    targetspaces.type AS destination_type
  FROM
    sys.partition_schemes partit_schemas
    LEFT OUTER JOIN sys.destination_data_spaces dds
      ON partit_schemas.data_space_id = dds.partition_scheme_id
    INNER JOIN sys.data_spaces targetspaces
      ON targetspaces.data_space_id = dds.data_space_id
) AS schemaTypeQuery
on schemas.data_space_id = schemaTypeQuery.partit_schema_id
ORDER BY schemas.name";
		public const string PartitionSchemeFilegroup = @"SELECT
  ps.name,
  dataSpaces.name as filegroupName
FROM sys.partition_schemes schemas
LEFT JOIN sys.destination_data_spaces data_spaces ON data_spaces.partition_scheme_id = schemas.data_space_id
LEFT JOIN sys.data_spaces dataSpaces ON dataSpaces.data_space_id=data_spaces.data_space_id
LEFT JOIN sys.partition_schemes AS ps ON schemas.data_space_id = ps.data_space_id
ORDER BY schemas.name";
		public const string PermissionsClasses = @"SELECT DISTINCT class FROM sys.database_permissions";
		public const string ServerPermission = @"SELECT
  p.state,
  p.permission_name,
  sp.name AS target_name,
  sp.name AS grantee,
  ssp.name AS owner_name
FROM sys.server_permissions p
INNER JOIN sys.server_principals sp ON sp.principal_id = p.grantee_principal_id
INNER JOIN sys.server_principals ssp ON ssp.principal_id = p.grantor_principal_id
ORDER BY sp.name";
		public const string DatabasePermission = @"SELECT
  p.state,
  p.permission_name,
  t.name as target_name,
  sp.name AS grantee,
  ssp.name AS owner_name
FROM (SELECT * FROM sys.database_permissions WHERE class = 0) AS p
INNER JOIN sys.database_principals sp ON sp.principal_id = p.grantee_principal_id
LEFT JOIN sys.databases t ON t.database_id = p.major_id
LEFT JOIN sys.database_principals ssp ON ssp.principal_id = p.grantor_principal_id
ORDER BY sp.name";
		public const string Permission = @"SELECT
  p.state,
  p.permission_name,
  t.name as target_name,
  sp.name AS grantee,
  ssp.name AS owner_name
FROM (SELECT * FROM sys.database_permissions WHERE class = #class_id#) AS p
INNER JOIN sys.database_principals sp ON sp.principal_id = p.grantee_principal_id
INNER JOIN sys.#view_name# t ON t.#column_name# = p.major_id
LEFT JOIN sys.database_principals ssp ON ssp.principal_id = p.grantor_principal_id
WHERE p.major_id > 0
ORDER BY sp.name";
		public const string SchemaLevelObjectsPermission = @"SELECT
  p.state,
  p.permission_name,
  s.name as target_schema,
  o.name as target_name,
  o.type as target_type,
  c.name as column_name,
  sp.name AS grantee,
  ssp.name AS owner_name
FROM (SELECT * FROM sys.database_permissions WHERE class = 1) AS p
INNER JOIN sys.database_principals sp ON sp.principal_id = p.grantee_principal_id
INNER JOIN sys.objects o ON o.object_id = p.major_id
INNER JOIN sys.schemas s ON s.schema_id = o.schema_id
LEFT JOIN sys.columns c ON c.object_id = p.major_id AND c.column_id = p.minor_id
LEFT JOIN sys.database_principals ssp ON ssp.principal_id = p.grantor_principal_id
WHERE p.major_id > 0 OR p.minor_id > 0
ORDER BY sp.name";
		public const string TypesPermission = @"SELECT
  p.state,
  p.permission_name,
  SCHEMA_NAME(t.schema_id) as schema_name,
  t.name as target_name,
  sp.name AS grantee,
  ssp.name AS owner_name
FROM (SELECT * FROM sys.database_permissions WHERE class = 6) AS p
INNER JOIN sys.database_principals sp ON sp.principal_id = p.grantee_principal_id
INNER JOIN sys.types t ON t.user_type_id = p.major_id
LEFT JOIN sys.database_principals ssp ON ssp.principal_id = p.grantor_principal_id
WHERE p.major_id > 0
ORDER BY sp.name";
		public const string Procedures2000 = @"SELECT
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
		public const string Procedures2005 = @"SELECT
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
  routine_name";
		public const string Procedure2005Azure = @"SELECT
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
		public const string ProcedureParameters2000 = @"SELECT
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
		public const string ProcedureParameters2005 = @"SELECT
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

ORDER BY schema_name, procedure_name, param_id";
		public const string ProcedureParametersAzure = @"SELECT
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
            
ORDER BY schema_name, procedure_name, param_id";
		public const string ProcedureParametersAzureSynapseAnalytics = @"SELECT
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
            
ORDER BY schema_name, procedure_name, param_id";
		public const string ProcedureDefinition2000 = @"SELECT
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
		public const string ProcedureMainDefinition2005 = @"SELECT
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
  procedure_name";
		public const string ProcedureMainDefinition2005Azure = @"SELECT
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
  procedure_name";
		public const string ProcedureNumberedDefinition2005Azure = @"SELECT
  n.object_id AS object_id,
  procedure_number,
  definition,
  s.name AS schema_name,
  p.name AS procedure_name,
  COALESCE(OBJECTPROPERTY(p.object_id, 'IsEncrypted'), CAST(0 AS bit)) encrypted
FROM
  sys.numbered_procedures AS n
LEFT JOIN
  sys.procedures AS p
  ON n.object_id = p.object_id
LEFT JOIN
  sys.schemas AS s
  ON p.schema_id = s.schema_id
ORDER BY
  schema_name,
  procedure_name,
  procedure_number";
		public const string ProcedureNumberedDefinition2005 = @"SELECT
  n.object_id AS object_id,
  procedure_number,
  definition,
  s.name AS schema_name,
  p.name AS procedure_name,
  COALESCE(OBJECTPROPERTY(p.object_id, 'IsEncrypted'), CAST(0 AS bit)) encrypted
FROM
  sys.numbered_procedures AS n
LEFT JOIN
  sys.procedures AS p
  ON n.object_id = p.object_id
LEFT JOIN
  sys.schemas AS s
  ON p.schema_id = s.schema_id
ORDER BY
  schema_name,
  procedure_name,
  procedure_number";
		public const string Role2000 = @"SELECT
  rl.name AS name,
  NULL AS default_schema_name,
  ou.name AS principal_name,
  rl.isapprole AS is_application
FROM dbo.sysusers AS rl
  INNER JOIN dbo.sysusers ou ON ou.uid = rl.altuid
WHERE rl.issqlrole = 1 OR rl.isapprole = 1
ORDER BY rl.name";
		public const string Role2005 = @"SELECT
  p.name AS name,
  p.default_schema_name AS default_schema_name,
  p.is_fixed_role,
  owners.name AS principal_name,
  CASE WHEN RTRIM(p.type) = 'A' THEN 1 ELSE 0 END AS is_application
FROM sys.database_principals p
  LEFT JOIN sys.database_principals AS owners ON p.owning_principal_id = owners.principal_id
WHERE RTRIM(p.type) in ('R', 'A')
ORDER BY p.name";
		public const string ServerRole2005 = @"SELECT
  princ.name
FROM
  sys.server_principals princ
WHERE
  RTRIM(princ.type) = 'R'
ORDER BY
  princ.name";
		public const string RoleMembersDatabase = @"SELECT
  p.name AS role_name,
  dp.name AS member_name,
  p.type AS role_type,
  dp.type AS member_type,
  CASE WHEN RTRIM(p.type) = 'A' THEN 1 ELSE 0 END AS is_application
FROM sys.database_role_members AS srm 
INNER JOIN sys.database_principals AS p ON srm.role_principal_id = p.principal_id
INNER JOIN sys.database_principals AS dp ON srm.member_principal_id = dp.principal_id
ORDER BY
  p.name,
  dp.name";
		public const string RoleMembersDatabase2000 = @"SELECT
  su1.name AS role_name
 ,su2.name AS member_name
 ,CASE
    WHEN su1.isntgroup = 1 THEN 'G'
    WHEN su1.isntuser = 1 THEN 'U'
    WHEN su1.issqluser = 1 THEN 'S'
    WHEN su1.issqlrole = 1 THEN 'R'
    WHEN su1.isapprole = 1 THEN 'A'
  END AS role_type
 ,CASE
    WHEN su2.isntgroup = 1 THEN 'G'
    WHEN su2.isntuser = 1 THEN 'U'
    WHEN su2.issqluser = 1 THEN 'S'
    WHEN su2.issqlrole = 1 THEN 'R'
    WHEN su2.isapprole = 1 THEN 'A'
  END AS member_type
 ,su1.isapprole AS is_application
FROM dbo.sysmembers AS m
INNER JOIN dbo.sysusers AS su1
  ON su1.uid = m.groupuid
INNER JOIN dbo.sysusers AS su2
  ON su2.uid = m.memberuid
ORDER BY su1.name, su2.name";
		public const string RoleMembersServer = @"SELECT
  p.name AS role_name,
  dp.name AS member_name,
  p.type AS role_type,
  dp.type AS member_type
FROM sys.server_role_members AS srm 
INNER JOIN sys.server_principals AS p ON srm.role_principal_id = p.principal_id
INNER JOIN sys.server_principals AS dp ON srm.member_principal_id = dp.principal_id
ORDER BY 
  p.name, 
  dp.name";
		public const string Rules2000 = @"SELECT
  schemas.name AS schema_name,
  o.name AS rule_name,
  dfn.text AS bound_object_expression
FROM sysobjects AS o
INNER JOIN dbo.sysusers AS schemas ON schemas.uid = o.uid
LEFT JOIN dbo.syscomments AS dfn ON dfn.id = o.id
WHERE OBJECTPROPERTY(o.id, N'IsRule') != 0
ORDER BY schemas.name, o.name";
		public const string Rules2005 = @"SELECT
  schemas.name AS schema_name,
  o.name AS rule_name,
  dfn.definition AS bound_object_expression
FROM sys.objects AS o
INNER JOIN sys.schemas AS schemas ON schemas.schema_id = o.schema_id
LEFT JOIN sys.sql_modules AS dfn ON dfn.object_id = o.object_id
WHERE RTRIM(o.type) = 'R'
ORDER BY schemas.name, o.name";
		public const string Schemas2000 = @"SELECT
  name 
FROM dbo.sysusers
WHERE status != 0
ORDER BY name";
		public const string Schemas2005 = @"SELECT
  s.name,
  p.name AS principal_name
FROM sys.schemas s, sys.database_principals p
WHERE s.principal_id = p.principal_id AND RTRIM(p.type) IN ('S','U','R','A','E','X','K')
ORDER BY s.name";
		public const string SearchPropertyList = @"SELECT
  pl.name,
  p.name AS owner
FROM 
  sys.registered_search_property_lists AS pl
LEFT JOIN
  sys.database_principals p ON p.principal_id = pl.principal_id
ORDER BY pl.name";
		public const string SearchProperties = @"SELECT
  rpl.name as list_name,
  rp.property_int_id,
  rp.property_name,
  rp.property_set_guid,
  rp.property_description
FROM 
  sys.registered_search_properties AS rp
INNER JOIN
  sys.registered_search_property_lists AS rpl ON rp.property_list_id = rpl.property_list_id
ORDER BY
  rpl.name";
		public const string Sequence = @"SELECT
  sq.name,
  schemas.name AS schema_name,
  p.name as owner,
  sq.start_value,
  sq.increment,
  sq.minimum_value,
  sq.maximum_value,
  sq.is_cycling,
  sq.is_cached,
  sq.cache_size,
  sq.current_value,
  tSchemas.name as type_schema_name,
  types.name as type_name,
  types.scale as type_scale,
  types.is_user_defined,
  types.max_length as type_length,
  sq.precision as type_precision
FROM
  sys.sequences AS sq
INNER JOIN sys.schemas AS schemas ON schemas.schema_id = sq.schema_id
INNER JOIN sys.types AS types ON types.user_type_id = sq.user_type_id
INNER JOIN sys.schemas AS tSchemas ON tSchemas.schema_id = types.schema_id
LEFT JOIN sys.database_principals p ON p.principal_id = sq.principal_id
ORDER BY schemas.name, sq.name";
		public const string ServerProperties = @"SELECT
SERVERPROPERTY('ProductLevel'),
SERVERPROPERTY('Edition'),
SERVERPROPERTY('EngineEdition'),
SERVERPROPERTY('IsClustered'), 
SERVERPROPERTY('Collation'),  
SERVERPROPERTY('InstanceDefaultDataPath'), 
SERVERPROPERTY('InstanceDefaultLogPath'),
SERVERPROPERTY('ProductVersion');";
		public const string ServerEnvironment = @"EXEC xp_msver;";
		public const string AzureServerProductName = @"SELECT LEFT(@@version, CHARINDEX(' (', @@version)) ProductName;";
		public const string Server2000ConfigurationOptions = @"SELECT
  config AS id
  ,value AS value
FROM sysconfigures;";
		public const string ServerConfigurationOptions = @"SELECT
  configuration_id AS id
 ,value_in_use AS value
FROM sys.configurations;";
		public const string ServerFullTextCheckInstalled = @"if 1 = (SELECT FULLTEXTSERVICEPROPERTY('IsFullTextInstalled'))";
		public const string ServerFullTextUpgradeOption = @"EXEC sp_fulltext_service 'upgrade_option'";
		public const string ServerRootFolder = @"DECLARE @root_folder nvarchar(128);
EXECUTE [master].[dbo].[xp_instance_regread]
  @rootkey = N'HKEY_LOCAL_MACHINE',
  @key = N'SOFTWARE\Microsoft\MSSQLSERVER\Setup',
  @value_name = N'SQLDataRoot',
  @value = @root_folder OUTPUT;
SELECT @root_folder;";
		public const string ServerDefaultLanguage = @"SELECT
  s.name
FROM sys.configurations c
INNER JOIN sys.syslanguages s
  ON c.value = s.langid
WHERE configuration_id = 124;";
		public const string ServerDefaultFullTextLanguage = @"SELECT
  s.name
FROM sys.configurations c
INNER JOIN sys.syslanguages s
  ON c.value = s.lcid
WHERE configuration_id = 1126;";
		public const string Server2000DefaultLanguage = @"SELECT
  s.name
FROM sysconfigures c
INNER JOIN syslanguages s
  ON c.value = s.langid
WHERE c.config = 124;";
		public const string Server2000DefaultFullTextLanguage = @"SELECT
  s.name
FROM sysconfigures c
INNER JOIN syslanguages s
  ON c.value = s.lcid
WHERE c.config = 1126;";
		public const string MessageType = @"SELECT
  mt.name,
  p.name AS owner,
  mt.validation,
  x.name AS xml_schema_collection,
  s.name AS xml_schema_name
FROM sys.service_message_types as mt
LEFT JOIN sys.database_principals as p
  ON p.principal_id = mt.principal_id
LEFT JOIN sys.xml_schema_collections as x
  ON mt.xml_collection_id = x.xml_collection_id
LEFT JOIN sys.schemas as s
  ON x.schema_id = s.schema_id
WHERE
  mt.message_type_id > 65535
ORDER BY
  mt.message_type_id";
		public const string Contract = @"SELECT
  sc.service_contract_id,
  sc.name,
  p.name AS owner
FROM
  sys.service_contracts AS sc
LEFT JOIN sys.database_principals as p
  ON p.principal_id = sc.principal_id
WHERE
  sc.service_contract_id > 65535
ORDER BY
  sc.service_contract_id";
		public const string ContractMessages = @"SELECT
  cmu.is_sent_by_initiator,
  cmu.is_sent_by_target,
  mt.name AS message_type_name,
  sc.name
FROM
  sys.service_contract_message_usages AS cmu
LEFT JOIN sys.service_message_types as mt
  ON cmu.message_type_id = mt.message_type_id
INNER JOIN sys.service_contracts AS sc
  ON sc.service_contract_id = cmu.service_contract_id
WHERE
  cmu.service_contract_id > 65535
ORDER BY
  cmu.service_contract_id, mt.name";
		public const string Queue = @"SELECT
  q.name,
  q.is_enqueue_enabled,
  q.is_receive_enabled,
  q.is_retention_enabled,
  q.max_readers,
  q.is_activation_enabled,
  q.activation_procedure,
#if(is_2008R2)#
  q.is_poison_message_handling_enabled,
#endif#
  p.name AS execution_user_name,
  s.name AS schema_name,
  fg.name AS filegroup_name,
  fg.is_default
FROM sys.service_queues AS q
INNER JOIN sys.schemas AS s
  ON q.schema_id = s.schema_id
LEFT JOIN sys.database_principals AS p
  ON q.execute_as_principal_id = p.principal_id
LEFT JOIN sys.database_principals pr
  ON pr.principal_id = q.principal_id
LEFT JOIN sys.data_spaces ds
  ON q.object_id = ds.data_space_id
LEFT JOIN sys.internal_tables AS it
  ON q.object_id = it.parent_object_id
LEFT JOIN sys.indexes AS ind
  ON ind.object_id = it.object_id and ind.index_id < 2
LEFT JOIN sys.filegroups AS fg
  ON fg.data_space_id = ind.data_space_id
WHERE q.is_ms_shipped = 0
ORDER BY q.object_id";
		public const string Service = @"SELECT
  s.service_id,
  s.name,
  p.name AS owner,
  q.name AS queue_name,
  sc.name AS queue_schema
FROM
  sys.services AS s
LEFT JOIN sys.database_principals AS p
  ON p.principal_id = s.principal_id
LEFT JOIN sys.service_queues AS q
  ON q.object_id = s.service_queue_id
LEFT JOIN sys.schemas as sc
  ON q.schema_id = sc.schema_id
WHERE
  s.service_id > 65535
ORDER BY
  s.service_id";
		public const string ServiceContracts = @"SELECT
  ss.name AS service_name,
  c.name AS contract_name
FROM
  sys.service_contract_usages AS scu
INNER JOIN sys.service_contracts as c
  ON scu.service_contract_id = c.service_contract_id
LEFT JOIN sys.services AS ss
  ON ss.service_id = scu.service_id
WHERE
  scu.service_id > 65535
ORDER BY
  scu.service_id";
		public const string Route = @"SELECT
  r.route_id,
  r.name,
  r.remote_service_name,
  r.broker_instance,
  r.lifetime,
  r.address,
  r.mirror_address,
  p.name AS owner
FROM
  sys.routes AS r
LEFT JOIN sys.database_principals as p
  ON p.principal_id = r.principal_id
ORDER BY
  r.route_id";
		public const string BrokerPriority = @"SELECT
  cp.name,
  cp.remote_service_name,
  cp.priority,
  sc.name AS contract_name,
  s.name AS local_service_name
FROM sys.conversation_priorities AS cp
LEFT JOIN sys.service_contracts AS sc
  ON sc.service_contract_id = cp.service_contract_id
LEFT JOIN sys.services AS s
  ON s.service_id = cp.local_service_id
WHERE cp.priority_id > 65535
ORDER BY cp.service_contract_id";
		public const string RemoteServiceBinding = @"SELECT
  rsb.name,
  rsb.remote_service_name,
  rsb.is_anonymous_on,
  p1.name AS owner,
  p2.name AS remote_principal_name
FROM sys.remote_service_bindings AS rsb
LEFT JOIN sys.database_principals as p1
  ON p1.principal_id = rsb.principal_id
LEFT JOIN sys.database_principals as p2
  ON p2.principal_id = rsb.remote_principal_id
WHERE rsb.remote_service_binding_id > 65535
ORDER BY rsb.remote_service_binding_id";
		public const string Signature = @"SELECT
  cp.crypt_type,
  COALESCE(o.name, a.name) AS object_name,
  CASE WHEN o.name IS NOT NULL THEN s.name ELSE NULL END AS schema_name,
  COALESCE(o.type, 'ASM') AS type,
  CASE WHEN c.name IS NOT NULL THEN c.name ELSE ask.name END AS crypto_name,
  CASE WHEN (CASE WHEN c.name IS NOT NULL THEN c.pvt_key_encryption_type ELSE ask.pvt_key_encryption_type END) = 'PW' THEN 1 ELSE 0 END AS password_specified
FROM
  sys.crypt_properties AS cp
LEFT JOIN sys.objects AS o
  ON o.object_id = cp.major_id
LEFT OUTER JOIN sys.assemblies a
  ON a.assembly_id = cp.major_id
LEFT JOIN sys.schemas AS s
  ON o.schema_id = s.schema_id
LEFT JOIN sys.asymmetric_keys AS ask
  ON (cp.crypt_type = 'SPVA' OR cp.crypt_type = 'CPVA') AND (ask.thumbprint = cp.thumbprint)
LEFT JOIN sys.certificates AS c
  ON (cp.crypt_type = 'SPVC' OR cp.crypt_type = 'CPVC') AND (c.thumbprint = cp.thumbprint)
ORDER BY schema_name, object_name";
		public const string Statistics2000 = @"SELECT
  USER_NAME(o.uid) AS schema_name,
  o.name AS parent_name,
  s.name AS statistic_name,
  CAST(s.status & 16777216 AS bit) AS no_recompute,
  INDEXPROPERTY(s.id, s.name, 'IsStatistics') AS is_user_created,
  INDEXPROPERTY(s.id, s.name, 'IsAutoStatistics') AS is_auto
FROM
  dbo.sysobjects AS o
INNER JOIN
  dbo.sysindexes AS s
  ON (s.indid > 0 AND indid < 255) AND (s.id = o.id)
WHERE RTRIM(o.type) = {0}
ORDER BY USER_NAME(o.uid), o.name, s.name";
		public const string Statistics = @"SELECT
    schema_name
  , o.name AS parent_name
  , s.name AS statistic_name
  , s.no_recompute AS no_recompute
  , s.user_created AS is_user_created
  , STATS_DATE(s.object_id, s.stats_id) AS last_updated
#if(is_2008)#
  , s.filter_definition AS filter_definition
#endif#
#if(is_2014)#
  , s.is_incremental
#endif#
FROM (
  SELECT
      object_id
    , name
    , SCHEMA_NAME(schema_id) AS schema_name
  FROM sys.objects
  WHERE is_ms_shipped = 0 AND RTRIM(type) = {0}
  ) o
JOIN sys.stats s ON s.object_id = o.object_id
WHERE s.auto_created = 0
ORDER BY schema_name, o.name, s.name";
		public const string StatisticsColumns2000 = @"SELECT
    USER_NAME(o.uid) AS schema_name
  , o.name AS object_name
  , s.name AS statistic_name
  , c.name column_name
FROM
  dbo.sysobjects AS o
INNER JOIN
  dbo.sysindexes AS s
  ON (s.indid > 0 AND indid < 255) AND (s.id = o.id)
INNER JOIN
  dbo.sysindexkeys AS ik
  ON ik.indid = CAST(s.indid AS int) AND ik.id = s.id
INNER JOIN
  dbo.syscolumns AS c
  ON c.id = ik.id and c.colid = ik.colid
WHERE OBJECTPROPERTY(o.id, 'IsMSShipped') = 0 AND RTRIM(o.type) = {0}
ORDER BY
  schema_name,
  object_name,
  statistic_name,
  c.colid";
		public const string StatisticsColumns = @"SELECT
    schema_name
  , o.name AS object_name
  , s.name AS statistic_name
  , c.name AS column_name
FROM (
  SELECT 
      object_id
    , name
    , SCHEMA_NAME(schema_id) AS schema_name
  FROM sys.objects o
  WHERE is_ms_shipped = 0
#if(is_backup)#
    AND RTRIM(type) = {0}
#else#
    AND type = {0}
#endif#
  ) o
JOIN sys.stats s ON s.object_id = o.object_id
JOIN sys.stats_columns sc ON sc.stats_id = s.stats_id AND sc.object_id = s.object_id
JOIN sys.columns c ON o.object_id = c.object_id AND c.column_id = sc.column_id
WHERE
  s.auto_created = 0
ORDER BY
  schema_name,
  object_name,
  statistic_name,
  sc.stats_column_id";
		public const string Synonym = @"SELECT
  syn.name,
  schemas.name AS schema_name,
  syn.base_object_name,
  OBJECTPROPERTYEX(syn.object_id, N'BaseType') AS base_object_type
FROM sys.synonyms AS syn
INNER JOIN sys.schemas AS schemas ON schemas.schema_id = syn.schema_id
ORDER BY schemas.name, syn.name";
		public const string Tables2000 = @"SELECT 
  result_objects.name AS table_name, 
  USER_NAME(result_objects.uid) AS schema_name,
  result_objects.crdate AS create_date,
  result_objects.refdate AS modify_date,
  f.groupname AS filegroup,
  COALESCE(CAST(f.status & 16 AS bit), 0) filegroup_default,
  tf.groupname AS text_filegroup,
  COALESCE(CAST(tf.status & 16 AS bit), 0) AS text_filegroup_default
FROM
  dbo.sysobjects AS result_objects
  LEFT JOIN dbo.sysindexes AS i ON i.id = result_objects.id AND i.indid < 2
  LEFT JOIN dbo.sysfilegroups AS f ON i.groupid = f.groupid
LEFT JOIN (
  SELECT
    i.id,
    f.groupname,
    f.status
  FROM
    dbo.sysfilegroups AS f
    INNER JOIN dbo.sysindexes AS i ON i.groupid = f.groupid
  WHERE i.indid = 255
) AS tf
  ON result_objects.id = tf.id
WHERE RTRIM(result_objects.type) = 'U'
ORDER BY
  schema_name,
  table_name";
		public const string Tables2005 = @"SELECT
  o.name AS table_name
  , s.name AS schema_name
  , o.create_date
  , o.modify_date
  , isnull(ti.name, '') AS text_filegroup
  , isnull(ti.is_default, 1) AS text_filegroup_default
  , CASE WHEN dsix.type = 'FG' THEN dsix.name ELSE '' END AS filegroup
  , CASE WHEN dsix.type = 'FG' THEN dsix.is_default ELSE 0 END AS filegroup_default
  , CASE WHEN dsix.type = 'PS' THEN dsix.name ELSE '' END AS partition_scheme
  , isnull(c.name, '') AS partition_column
  , isnull(fg.name, '') AS filestream_filegroup
  , isnull(fps.name, '') AS filestream_partition_scheme
  , isnull(fg.is_default, 1) AS filestream_filegroup_default
  , isnull(dp.name, '') AS principal_name
  , st.row_count AS row_count
FROM sys.tables o
JOIN sys.schemas s ON o.schema_id = s.schema_id
LEFT JOIN sys.database_principals dp ON dp.principal_id = o.principal_id
LEFT JOIN sys.filegroups fg ON o.filestream_data_space_id = fg.data_space_id
LEFT JOIN sys.filegroups ti ON o.lob_data_space_id = ti.data_space_id
LEFT JOIN sys.partition_schemes fps ON o.filestream_data_space_id = fps.data_space_id
JOIN sys.indexes i ON i.object_id = o.object_id AND i.index_id IN (0, 1)
LEFT JOIN sys.data_spaces dsix ON dsix.data_space_id = i.data_space_id
LEFT JOIN sys.index_columns ic ON ic.partition_ordinal > 0
  AND ic.index_id = i.index_id
  AND ic.object_id = o.object_id
LEFT JOIN sys.columns c ON c.object_id = ic.object_id AND c.column_id = ic.column_id
LEFT JOIN (select object_id, sum(row_count) as row_count from sys.dm_db_partition_stats where index_id < 2 group by object_id) st ON  st.object_id = o.object_id
ORDER BY
  schema_name,
  table_name";
		public const string TablesSynapse = @"SELECT
  o.name AS table_name
  , s.name AS schema_name
  , o.create_date
  , o.modify_date
#if(is_MemoryOptimizedSupported)#
  , o.is_memory_optimized AS is_memory_optimized
#endif#
  , o.durability AS [durability]
  , isnull(dp.name, '') AS principal_name
  , p.data_compression_desc as data_compression
#if(!is_azure_synapse_serverless && !is_fabric_warehouse)#
  , st.row_count AS row_count
#endif#
#if(is_TemporalTableSupported)#
  , o.temporal_type
  , CASE WHEN o.temporal_type = 2 THEN 1 ELSE 0 END AS is_system_versioning
  , history_tables.history_schema AS history_table_schema
  , history_tables.history_name AS history_table_name
#endif#
FROM sys.tables o
JOIN sys.schemas s ON o.schema_id = s.schema_id
LEFT JOIN sys.partitions p ON o.object_id = p.object_id AND p.index_id in (0, 1) AND p.partition_number = 1
LEFT JOIN sys.database_principals dp ON dp.principal_id = o.principal_id
#if(is_TemporalTableSupported)#
LEFT JOIN
  (SELECT
    ht.object_id
  , ht.name history_name
  , sc.name history_schema
  FROM
    sys.tables ht
    JOIN sys.schemas sc ON ht.schema_id = sc.schema_id
  WHERE
    ht.type = 'U'
    AND ht.is_ms_shipped = 0
    AND ht.[schema_id] = sc.[schema_id]
  ) history_tables ON o.[history_table_id] = history_tables.object_id
#endif#
#if(!is_azure_synapse_serverless && !is_fabric_warehouse)#
  LEFT JOIN (
    select object_id, sum(row_count) as row_count 
    from #if(is_azure_synapse_analytics)# sys.dm_pdw_nodes_db_partition_stats #else# sys.dm_db_partition_stats #endif# 
    where index_id < 2 group by object_id
  ) st ON  st.object_id = o.object_id
#endif#
ORDER BY
  schema_name,
  table_name";
		public const string Tables2008 = @"SELECT
  o.name AS table_name
  , s.name AS schema_name
  , o.create_date
  , o.modify_date
  , isnull(ti.name, '') AS text_filegroup
  , isnull(ti.is_default, 1) AS text_filegroup_default
  , CASE WHEN dsix.type = 'FG' THEN dsix.name ELSE '' END AS filegroup
  , CASE WHEN dsix.type = 'FG' THEN dsix.is_default ELSE 0 END AS filegroup_default
  , CASE WHEN dsix.type = 'PS' THEN dsix.name ELSE '' END AS partition_scheme
  , isnull(c.name, '') AS partition_column
  , isnull(fg.name, '') AS filestream_filegroup
  , isnull(fps.name, '') AS filestream_partition_scheme
  , isnull(fg.is_default, 1) AS filestream_filegroup_default
  , isnull(dp.name, '') AS principal_name 
  , p.data_compression_desc as data_compression
  , st.row_count AS row_count
FROM sys.tables o
JOIN sys.schemas s ON o.schema_id = s.schema_id
LEFT JOIN sys.database_principals dp ON dp.principal_id = o.principal_id
LEFT JOIN sys.filegroups fg ON o.filestream_data_space_id = fg.data_space_id
LEFT JOIN sys.filegroups ti ON o.lob_data_space_id = ti.data_space_id
LEFT JOIN sys.partition_schemes fps ON o.filestream_data_space_id = fps.data_space_id
LEFT JOIN sys.partitions p ON o.object_id = p.object_id AND p.index_id in (0, 1) AND p.partition_number = 1
JOIN sys.indexes i ON i.object_id = o.object_id AND i.index_id IN (0, 1)
LEFT JOIN sys.data_spaces dsix ON dsix.data_space_id = i.data_space_id
LEFT JOIN sys.index_columns ic ON ic.partition_ordinal > 0
  AND ic.index_id = i.index_id
  AND ic.object_id = o.object_id
LEFT JOIN sys.columns c ON c.object_id = ic.object_id AND c.column_id = ic.column_id
LEFT JOIN (select object_id, sum(row_count) as row_count from sys.dm_db_partition_stats where index_id < 2 group by object_id) st ON  st.object_id = o.object_id
ORDER BY
  schema_name,
  table_name";
		public const string Tables2012 = @"SELECT
  o.name AS table_name
  , s.name AS schema_name
  , o.create_date
  , o.modify_date
  , isnull(dp.name, '') AS principal_name
  , f.directory_name 
  , f.filename_collation_name AS filename_collation
  , f.is_enabled 
  , isnull(ti.name, '') AS text_filegroup 
  , isnull(ti.is_default, 1) AS text_filegroup_default 
  , CASE WHEN dsix.type = 'FG' THEN dsix.name ELSE '' END AS filegroup
  , CASE WHEN dsix.type = 'FG' THEN dsix.is_default ELSE 0 END AS filegroup_default
  , CASE WHEN dsix.type = 'PS' THEN dsix.name ELSE '' END AS partition_scheme
  , isnull(c.name, '') AS partition_column
  , isnull(fg.name, '') AS filestream_filegroup
  , isnull(fps.name, '') AS filestream_partition_scheme
  , isnull(fg.is_default, 1) AS filestream_filegroup_default
  , p.data_compression_desc as data_compression
  , st.row_count AS row_count
FROM sys.tables o
JOIN sys.schemas s ON o.schema_id = s.schema_id
JOIN sys.indexes i ON i.object_id = o.object_id AND i.index_id IN (0, 1)
LEFT JOIN sys.index_columns ic ON ic.partition_ordinal > 0
  AND ic.index_id = i.index_id
  AND ic.object_id = o.object_id
LEFT JOIN sys.columns c ON c.object_id = ic.object_id AND c.column_id = ic.column_id
LEFT JOIN sys.database_principals dp ON dp.principal_id = o.principal_id
LEFT JOIN sys.filegroups fg ON o.filestream_data_space_id = fg.data_space_id
LEFT JOIN sys.filegroups ti ON o.lob_data_space_id = ti.data_space_id
LEFT JOIN sys.partition_schemes fps ON o.filestream_data_space_id = fps.data_space_id
LEFT JOIN sys.partitions p ON o.object_id = p.object_id AND p.index_id in (0, 1) AND p.partition_number = 1
LEFT JOIN sys.data_spaces dsix ON dsix.data_space_id = i.data_space_id
LEFT JOIN sys.filetables f ON f.object_id = o.object_id
LEFT JOIN (select object_id, sum(row_count) as row_count from sys.dm_db_partition_stats where index_id < 2 group by object_id) st ON  st.object_id = o.object_id
ORDER BY
  schema_name,
  table_name";
		public const string Tables2014WithMemoryOptimized = @"SELECT
  o.name AS table_name
  , s.name AS schema_name
  , f.filename_collation_name AS filename_collation
  , f.is_enabled 
  , f.directory_name 
  , o.create_date
  , o.modify_date
  , o.is_memory_optimized AS is_memory_optimized
  , o.durability AS [durability]
  , isnull(ti.name, '') AS text_filegroup 
  , isnull(ti.is_default, 1) AS text_filegroup_default 
  , CASE WHEN dsix.dsix_type = 'FG' THEN dsix.dsix_name ELSE '' END AS filegroup 
  , CASE WHEN dsix.dsix_type = 'FG' THEN dsix.dsix_is_default ELSE '' END AS filegroup_default
  , CASE WHEN dsix.dsix_type = 'PS' THEN dsix.dsix_name ELSE '' END AS partition_scheme
  , isnull(dsix.c_name, '') AS partition_column
  , isnull(fg.name, '') AS filestream_filegroup 
  , isnull(fps.name, '') AS filestream_partition_scheme 
  , isnull(fg.is_default, 1) AS filestream_filegroup_default
  , isnull(dp.name, '') AS principal_name
  , p.data_compression_desc as data_compression
  , st.row_count AS row_count
FROM sys.tables o
JOIN sys.schemas s ON o.schema_id = s.schema_id
LEFT JOIN sys.database_principals dp ON dp.principal_id = o.principal_id
LEFT JOIN sys.filegroups fg ON o.filestream_data_space_id = fg.data_space_id
LEFT JOIN sys.filegroups ti ON o.lob_data_space_id = ti.data_space_id
LEFT JOIN sys.partition_schemes fps ON o.filestream_data_space_id = fps.data_space_id
LEFT JOIN sys.partitions p ON o.object_id = p.object_id AND p.index_id in (0, 1) AND p.partition_number = 1
JOIN
  (SELECT
    0 for_memory_optimized,
    i.object_id,
    i.index_id index_id,
    dsix.type dsix_type,
    dsix.name dsix_name,
    dsix.is_default dsix_is_default,
    c.name AS c_name
  FROM (SELECT * FROM sys.indexes WHERE index_id IN (0,1)) i
  LEFT JOIN sys.data_spaces dsix ON dsix.data_space_id = i.data_space_id
  LEFT JOIN sys.index_columns ic ON ic.partition_ordinal > 0
    AND ic.index_id = i.index_id
    AND ic.object_id = i.object_id
  LEFT JOIN sys.columns c ON c.object_id = ic.object_id AND c.column_id = ic.column_id
  UNION SELECT TOP 1 1,0,0,'','',0,''
  ) dsix
  ON (dsix.object_id = o.object_id AND o.is_memory_optimized = 0 AND dsix.for_memory_optimized = 0) OR
    (o.is_memory_optimized = 1 AND dsix.for_memory_optimized = 1)
LEFT JOIN sys.filetables f ON f.object_id = o.object_id
LEFT JOIN (select object_id, sum(row_count) as row_count from sys.dm_db_partition_stats where index_id < 2 group by object_id) st ON  st.object_id = o.object_id
ORDER BY
  schema_name,
  table_name";
		public const string Tables2016 = @"SELECT
  o.name AS table_name
  , s.name AS schema_name
  , f.filename_collation_name AS filename_collation
  , f.is_enabled
  , f.directory_name
  , o.create_date
  , o.modify_date
  , o.is_memory_optimized AS is_memory_optimized
  , o.durability AS [durability]
  , isnull(ti.name, '') AS text_filegroup
  , isnull(ti.is_default, 1) AS text_filegroup_default
  , CASE WHEN dsix.dsix_type = 'FG' THEN dsix.dsix_name ELSE '' END AS filegroup
  , CASE WHEN dsix.dsix_type = 'FG' THEN dsix.dsix_is_default ELSE '' END AS filegroup_default
  , CASE WHEN dsix.dsix_type = 'PS' THEN dsix.dsix_name ELSE '' END AS partition_scheme
  , isnull(dsix.c_name, '') AS partition_column
  , isnull(fg.name, '') AS filestream_filegroup
  , isnull(fps.name, '') AS filestream_partition_scheme
  , isnull(fg.is_default, 1) AS filestream_filegroup_default
  , isnull(dp.name, '') AS principal_name
  , p.data_compression_desc as data_compression
  , st.row_count AS row_count
  , CASE WHEN o.temporal_type = 2 THEN 1 ELSE 0 END AS is_system_versioning
  , history_tables.history_schema AS history_table_schema
  , history_tables.history_name AS history_table_name
FROM sys.tables o
JOIN sys.schemas s ON o.schema_id = s.schema_id
LEFT JOIN sys.database_principals dp ON dp.principal_id = o.principal_id
LEFT JOIN sys.filegroups fg ON o.filestream_data_space_id = fg.data_space_id
LEFT JOIN sys.filegroups ti ON o.lob_data_space_id = ti.data_space_id
LEFT JOIN sys.partition_schemes fps ON o.filestream_data_space_id = fps.data_space_id
LEFT JOIN sys.partitions p ON o.object_id = p.object_id AND p.index_id in (0, 1) AND p.partition_number = 1
LEFT JOIN
  (SELECT
    ht.object_id
  , ht.name history_name
  , sc.name history_schema
  FROM
    sys.tables ht
    JOIN sys.schemas sc ON ht.schema_id = sc.schema_id
  WHERE
    ht.type = 'U'
    AND ht.is_ms_shipped = 0
    AND ht.[schema_id] = sc.[schema_id]
  ) history_tables ON o.[history_table_id] = history_tables.object_id
JOIN
  (SELECT
    0 for_memory_optimized,
    i.object_id,
    i.index_id index_id,
    dsix.type dsix_type,
    dsix.name dsix_name,
    dsix.is_default dsix_is_default,
    c.name AS c_name
  FROM (SELECT* FROM sys.indexes WHERE index_id IN (0,1)) i
  LEFT JOIN sys.data_spaces dsix ON dsix.data_space_id = i.data_space_id
  LEFT JOIN sys.index_columns ic ON ic.partition_ordinal > 0
    AND ic.index_id = i.index_id
    AND ic.object_id = i.object_id
  LEFT JOIN sys.columns c ON c.object_id = ic.object_id AND c.column_id = ic.column_id
  UNION SELECT TOP 1 1,0,0,'','',0,''
  ) dsix
  ON(dsix.object_id = o.object_id AND o.is_memory_optimized = 0 AND dsix.for_memory_optimized = 0) OR
    (o.is_memory_optimized = 1 AND dsix.for_memory_optimized = 1)
LEFT JOIN sys.filetables f ON f.object_id = o.object_id
LEFT JOIN (select object_id, sum(row_count) as row_count from sys.dm_db_partition_stats where index_id< 2 group by object_id) st ON  st.object_id = o.object_id
WHERE
  o.is_external = 0
  AND o.is_ms_shipped = 0
ORDER BY
  schema_name,
  table_name";
		public const string UserTableType = @"SELECT
  t.name AS name,
  s.name AS schema_name
#if(is_2014)#
  , t.is_memory_optimized
#endif#
FROM
  sys.table_types AS t
INNER JOIN
  sys.schemas AS s
  ON t.schema_id = s.schema_id
ORDER BY
  s.name,
  t.name";
		public const string TableTypeColumns = @"SELECT
    schemas.name AS schema_name
  , o.name AS object_name
  , c.name AS column_name
  , c.precision AS type_precision
  , c.scale AS type_scale
  , CAST(CASE WHEN TYPE_NAME(c.system_type_id) IN ('nchar', 'nvarchar') AND c.max_length != -1 THEN c.max_length / 2 ELSE c.max_length END AS int) AS type_length
  , x.name AS xml_schema_collection
  , SCHEMA_NAME(x.schema_id) AS xml_schema_collection_schema
  , c.is_xml_document
  , c.is_filestream
  , c.is_nullable
  , c.is_rowguidcol
  , ISNULL(i.is_not_for_replication, 0) AS is_not_for_replication
  , c.is_identity
  , c.collation_name AS collation
  , ISNULL(TYPE_NAME(c.system_type_id), t.name) AS type_name
  , t.name AS user_type
  , s.name AS type_schema_name
  , CASE WHEN t.name = 'sysname' THEN 1 ELSE t.is_user_defined END AS is_user_defined
  , r.name AS rule_name
  , SCHEMA_NAME(r.schema_id) AS rule_schema_name
  , CASE WHEN dc.name IS NULL AND defaults.name IS NOT NULL THEN 1 ELSE 0 END AS is_bound_default
  , COALESCE(dc.name, defaults.name) AS default_name
  , SCHEMA_NAME(defaults.schema_id) AS default_schema_name
  , i.seed_value AS identity_seed
  , i.increment_value AS identity_increment
  , i.last_value AS current_identity_seed
  , c.is_computed
  , com.is_persisted
  , com.definition AS computed_text
  , ISNULL(ix.is_unique, 0) AS is_unique
  , ISNULL(ix.is_primary_key, 0) AS is_primary_key
  , c.is_sparse
  , c.is_column_set AS is_xml_column_set
#if(is_TemporalTableSupported)#
  , c.generated_always_type
#endif#
#if(is_2016)#
  , ISNULL(c.encryption_type, 0) AS encryption_type
  , cek.name AS CEK
  , c.encryption_algorithm_name
  , mc.masking_function
#endif#
FROM sys.columns c
  INNER JOIN sys.table_types o ON o.type_table_object_id = c.object_id
  INNER JOIN sys.schemas schemas ON o.schema_id = schemas.schema_id
  LEFT JOIN sys.types t ON c.user_type_id = t.user_type_id
  LEFT JOIN sys.xml_schema_collections x ON c.xml_collection_id = x.xml_collection_id
  LEFT JOIN sys.objects r ON r.object_id = c.rule_object_id
  LEFT JOIN sys.default_constraints dc ON c.default_object_id = dc.object_id AND c.column_id = dc.parent_column_id
  LEFT JOIN sys.objects AS defaults ON c.default_object_id = defaults.object_id AND defaults.parent_object_id = 0
  LEFT JOIN sys.computed_columns com ON com.column_id = c.column_id AND com.object_id = c.object_id
  LEFT JOIN sys.schemas s ON t.schema_id = s.schema_id
  LEFT JOIN sys.identity_columns i ON i.object_id = c.object_id AND i.column_id = c.column_id
#if(is_2016)#
  LEFT JOIN sys.masked_columns mc ON c.object_id = mc.object_id and c.column_id = mc.column_id
  LEFT JOIN sys.column_encryption_keys cek ON cek.column_encryption_key_id = c.column_encryption_key_id
#endif#
  LEFT JOIN (
    SELECT
        ic.object_id
      , ic.column_id
      , COUNT(i.is_unique) AS is_unique
      , COUNT(CASE WHEN i.is_primary_key = 1 THEN 1 ELSE NULL END) AS is_primary_key
    FROM (SELECT * FROM sys.indexes WHERE is_unique = 1 AND index_id > 0 AND is_hypothetical = 0) i
      INNER JOIN sys.index_columns ic ON i.object_id = ic.object_id AND i.index_id = ic.index_id
    GROUP BY ic.object_id, ic.column_id
  ) ix ON ix.object_id = c.object_id AND ix.column_id = c.column_id
ORDER BY schemas.name, o.name, c.column_id";
		public const string TableTypeCheckConstraints = @"SELECT
  schemas.name AS schema_name,
  cols.name AS column_name,
  o.name AS parent_name,
  c.name AS name,
  is_system_named,
  is_not_for_replication,
  is_disabled,
  is_not_trusted,
  definition AS check_definition
#if(is_2012&&!is_azure)#
  , CAST(CASE WHEN fsd.parent_object_id IS NULL THEN 0 ELSE 1 END AS bit) AS is_system
#else#
  , null AS is_system
#endif#
FROM sys.check_constraints AS c
  INNER JOIN sys.table_types AS o ON c.parent_object_id = o.type_table_object_id
  INNER JOIN sys.schemas AS schemas ON o.schema_id = schemas.schema_id
  LEFT JOIN sys.columns AS cols ON cols.column_id = c.parent_column_id AND cols.object_id = c.parent_object_id
#if(is_2012&&!is_azure)#
  LEFT JOIN sys.filetable_system_defined_objects fsd ON fsd.parent_object_id = c.parent_object_id AND fsd.object_id = c.object_id
#endif#
ORDER BY
  schema_name, parent_name";
		public const string TableTypeDefaultConstraints = @"SELECT
  schemas.name AS schema_name,
  o.name AS parent_name,
  c.name AS name,
  c.object_id AS object_id,
  c.schema_id,
  c.parent_object_id,
  is_system_named,
  col.name AS column_name,
  definition AS default_definition
#if(is_2012&&!is_azure)#
  , CAST(CASE WHEN fsd.parent_object_id IS NULL THEN 0 ELSE 1 END AS bit) AS is_system
#else#
  , null AS is_system
#endif#
FROM sys.default_constraints AS c
  INNER JOIN sys.table_types AS o ON c.parent_object_id = o.type_table_object_id
  INNER JOIN sys.schemas AS schemas ON o.schema_id = schemas.schema_id
  INNER JOIN sys.columns col ON col.object_id = c.parent_object_id AND col.column_id = c.parent_column_id
#if(is_2012&&!is_azure)#
  LEFT JOIN sys.filetable_system_defined_objects fsd ON fsd.parent_object_id = c.parent_object_id AND fsd.object_id = c.object_id
#endif#
ORDER BY
  schema_name, parent_name";
		public const string TableTypeIndexConstraints = @"SELECT
    s.name AS schema_name
  , t.name AS parent_name
  , i.name
  , RTRIM(COALESCE(k.type, 'IX')) AS type
  , CAST(COALESCE(k.is_system_named, 0) AS bit) AS is_system_named
  , i.is_disabled
  , i.is_unique
  , i.is_unique_constraint
  , i.type AS index_type
  , i.is_padded
  , i.fill_factor
  , i.ignore_dup_key
  , isnull(st.no_recompute, 0) AS is_statistic_no_recompute
#if(is_2014||is_azure)#
  , isnull(st.is_incremental, 0) AS is_statistic_incremental
#endif#
  , i.filter_definition
  , i.allow_row_locks
  , i.allow_page_locks
#if(is_2012&&!is_azure)#
  , CAST(CASE WHEN fsd.parent_object_id IS NULL THEN 0 ELSE 1 END AS bit) AS is_system
#else#
  , null AS is_system
#endif#
#if(is_2014)#
  , h.bucket_count
#endif#
FROM sys.indexes i
#if(is_2014)#
  LEFT JOIN sys.hash_indexes h ON  i.object_id = h.object_id AND h.index_id = i.index_id
#endif#
  INNER JOIN sys.table_types AS t ON i.object_id = t.type_table_object_id
  INNER JOIN sys.objects o ON o.object_id = t.type_table_object_id
  INNER JOIN sys.schemas s ON t.schema_id = s.schema_id
  LEFT JOIN sys.key_constraints k ON k.parent_object_id = i.object_id AND k.unique_index_id = i.index_id
  LEFT JOIN sys.stats st ON st.stats_id = i.index_id AND st.object_id = i.object_id
#if(is_2012&&!is_azure)#
  LEFT JOIN sys.filetable_system_defined_objects fsd ON fsd.parent_object_id = k.parent_object_id AND fsd.object_id = k.object_id
#endif#
WHERE
  i.index_id > 0 AND i.is_hypothetical = 0
ORDER BY
  schema_name, parent_name, i.name";
		public const string TableTypeIndexColumns = @"SELECT
    s.name AS schema_name
  , t.name AS object_name
  , i.name AS index_name
  , clmns.name AS column_name
  , ic.is_descending_key AS is_descending
  , CASE WHEN ic.partition_ordinal = 0 THEN 0 ELSE 1 END AS is_partitioning_column
  , ic.is_included_column AS is_included_column
FROM sys.table_types t
  INNER JOIN (SELECT * FROM sys.indexes WHERE index_id > 0 AND is_hypothetical = 0) i ON i.object_id = t.type_table_object_id
  INNER JOIN (SELECT * FROM sys.index_columns WHERE column_id > 0) ic ON ic.index_id = CAST(i.index_id AS int) AND ic.object_id = i.object_id
  INNER JOIN sys.columns clmns ON clmns.object_id = ic.object_id AND clmns.column_id = ic.column_id
  INNER JOIN sys.schemas s ON t.schema_id = s.schema_id
ORDER BY
  s.name, t.name, i.name, i.index_id, ic.key_ordinal, ic.index_column_id";
		public const string TableTriggers2000 = @"SELECT
  st.name AS schema_name,
  t.name AS trigger_name,
  po.name AS parent_object_name,
  po.type AS parent_object_type,
  t.parent_obj AS parent_id,
  NULL AS create_date,
  NULL AS modify_date,
  t.id AS object_id,
  CAST(1 AS tinyint) AS parent_class,
  t.type,
  NULL AS trigger_definition,
  NULL AS execute_as,
  OBJECTPROPERTY(t.id, 'ExecIsTriggerDisabled') AS is_disabled,
  OBJECTPROPERTY(t.id, 'ExecIsTriggerNotForRepl') AS is_not_for_replication,
  OBJECTPROPERTY(t.id, 'ExecIsInsteadOfTrigger') AS is_instead_of_trigger,
  OBJECTPROPERTY(t.id, 'ExecIsDeleteTrigger') AS del_event,
  OBJECTPROPERTY(t.id, 'ExecIsInsertTrigger') AS ins_event,
  OBJECTPROPERTY(t.id, 'ExecIsUpdateTrigger') AS upd_event,
  OBJECTPROPERTY(t.id, 'ExecIsAfterTrigger') AS after_tr,
  OBJECTPROPERTY(t.id, 'IsEncrypted') AS encrypted,
  CAST(COALESCE(OBJECTPROPERTYEX(t.id, 'IsQuotedIdentOn'),1) AS bit) AS uses_quoted_identifier,
  CAST(OBJECTPROPERTY(t.id, 'ExecIsAnsiNullsOn') AS bit) AS uses_ansi_nulls,
  t.uid AS principal_id
FROM dbo.sysobjects AS t
  INNER JOIN dbo.sysusers AS st ON t.uid = st.uid
  INNER JOIN (SELECT * FROM dbo.sysobjects 
              WHERE RTRIM(type) IN ({0}) AND status > 0
    ) AS po
    ON po.id = t.parent_obj
  LEFT JOIN (SELECT id, CAST(text AS varchar(4000)) AS text, colid FROM dbo.syscomments WHERE colid = 1) AS c ON t.id = c.id
WHERE t.type = 'TR'
ORDER BY st.name, t.name, c.colid";
		public const string TableTriggersBackup = @"SELECT
      SCHEMA_NAME(o.schema_id) AS schema_name
    , t.name AS trigger_name
    , o.name AS parent_object_name
    , RTRIM(o.type) AS parent_object_type
    , t.parent_id
    , t.create_date
    , t.modify_date
    , t.parent_class
    , t.type
    , t.object_id
    , sm.definition AS trigger_definition
    , CAST(CASE WHEN sm.definition IS NULL THEN 1 ELSE 0 END AS BIT) AS encrypted
    , am.assembly_class
    , am.assembly_method
    , a.name AS assembly_name
    , isnull(am.execute_as_principal_id, sm.execute_as_principal_id) AS execute_as_principal_id
    , sm.uses_quoted_identifier
    , sm.uses_ansi_nulls
    , t.is_disabled
    , t.is_instead_of_trigger
    , t.is_not_for_replication
    , p.name AS execute_as
    , OBJECTPROPERTY(t.object_id, 'ExecIsDeleteTrigger') AS del_event
    , OBJECTPROPERTY(t.object_id, 'ExecIsInsertTrigger') AS ins_event
    , OBJECTPROPERTY(t.object_id, 'ExecIsUpdateTrigger') AS upd_event
    , OBJECTPROPERTY(t.object_id, 'ExecIsAfterTrigger') AS after_tr
    , o.principal_id
FROM sys.triggers t
JOIN sys.objects o ON o.object_id = t.parent_id
LEFT JOIN sys.sql_modules sm ON sm.object_id = t.object_id AND t.type = 'TR' 
LEFT JOIN sys.assembly_modules am ON am.object_id = t.object_id AND t.type = 'TA'
LEFT JOIN sys.assemblies a ON a.assembly_id = am.assembly_id
LEFT JOIN sys.database_principals p ON p.principal_id = am.execute_as_principal_id OR p.principal_id = sm.execute_as_principal_id
WHERE RTRIM(o.type) IN ({0}) AND parent_class = 1
ORDER BY schema_name, trigger_name";
		public const string TableTriggers2005 = @"SELECT
      SCHEMA_NAME(o.schema_id) AS schema_name
    , t.name AS trigger_name
    , o.name AS parent_object_name
    , RTRIM(o.type) AS parent_object_type
    , t.parent_id
    , t.create_date
    , t.modify_date
    , t.parent_class
    , t.type
    , t.object_id
    , sm.definition AS trigger_definition
    , CAST(CASE WHEN sm.definition IS NULL THEN 1 ELSE 0 END AS BIT) AS encrypted
    , am.assembly_class
    , am.assembly_method
    , a.name AS assembly_name
    , isnull(am.execute_as_principal_id, sm.execute_as_principal_id) AS execute_as_principal_id
    , sm.uses_quoted_identifier
    , sm.uses_ansi_nulls
    , t.is_disabled
    , t.is_instead_of_trigger
    , t.is_not_for_replication
    , p.name AS execute_as
    , OBJECTPROPERTY(t.object_id, 'ExecIsDeleteTrigger') AS del_event
    , OBJECTPROPERTY(t.object_id, 'ExecIsInsertTrigger') AS ins_event
    , OBJECTPROPERTY(t.object_id, 'ExecIsUpdateTrigger') AS upd_event
    , OBJECTPROPERTY(t.object_id, 'ExecIsAfterTrigger') AS after_tr
    , o.principal_id
FROM sys.triggers t
JOIN sys.objects o ON o.object_id = t.parent_id
LEFT JOIN sys.sql_modules sm ON sm.object_id = t.object_id AND t.type = 'TR' 
LEFT JOIN sys.assembly_modules am ON am.object_id = t.object_id AND t.type = 'TA'
LEFT JOIN sys.assemblies a ON a.assembly_id = am.assembly_id
LEFT JOIN sys.database_principals p ON p.principal_id = am.execute_as_principal_id OR p.principal_id = sm.execute_as_principal_id
WHERE RTRIM(o.type) IN ({0}) AND parent_class = 1
ORDER BY schema_name, trigger_name";
		public const string TableTriggersAzure = @"SELECT
  schemas.name AS schema_name,
  triggers.name AS trigger_name,
  objects.name AS parent_object_name,
  RTRIM(objects.type) AS parent_object_type,
  triggers.parent_id AS parent_id,
  triggers.create_date AS create_date,
  triggers.modify_date AS modify_date,
  triggers.parent_class AS parent_class,
  triggers.object_id,
  RTRIM(triggers.type) AS type,
  CASE WHEN triggers.type = 'TR' THEN sql_modules.definition ELSE NULL END AS trigger_definition,
--  COALESCE(OBJECTPROPERTY(triggers.object_id, 'IsEncrypted'), CAST(0 AS bit)) encrypted,
  CASE WHEN triggers.type = 'TR' AND sql_modules.definition IS NULL THEN CAST(1 AS bit) ELSE CAST(0 AS bit) END AS encrypted, 
  NULL AS assembly_name,
  sql_modules.execute_as_principal_id,
  sql_modules.uses_quoted_identifier AS uses_quoted_identifier,
  sql_modules.uses_ansi_nulls AS uses_ansi_nulls,
  triggers.is_disabled AS is_disabled,
  triggers.is_instead_of_trigger AS is_instead_of_trigger,
  triggers.is_not_for_replication AS is_not_for_replication,
  principals.name AS execute_as,
  OBJECTPROPERTY(triggers.object_id, 'ExecIsDeleteTrigger') AS del_event,
  OBJECTPROPERTY(triggers.object_id, 'ExecIsInsertTrigger') AS ins_event,
  OBJECTPROPERTY(triggers.object_id, 'ExecIsUpdateTrigger') AS upd_event,
  OBJECTPROPERTY(triggers.object_id, 'ExecIsAfterTrigger') AS after_tr,
  objects.principal_id AS principal_id
FROM sys.triggers AS triggers
  INNER JOIN sys.objects AS objects ON objects.object_id = triggers.parent_id
  INNER JOIN sys.schemas AS schemas ON schemas.schema_id = objects.schema_id
  LEFT JOIN sys.sql_modules AS sql_modules ON sql_modules.object_id = triggers.object_id
  LEFT JOIN sys.database_principals AS principals ON principals.principal_id = sql_modules.execute_as_principal_id
WHERE RTRIM(objects.type) IN ({0}) AND parent_class = 1
ORDER BY schema_name, trigger_name";
		public const string TriggerOrder2000 = @"SELECT
  users.name AS schema_name,
  objects.name AS trigger_name,
  OBJECTPROPERTY(objects.id, 'ExecIsInsertTrigger')      as is_insert,
  OBJECTPROPERTY(objects.id, 'ExecIsUpdateTrigger')      as is_update,
  OBJECTPROPERTY(objects.id, 'ExecIsDeleteTrigger')      as is_delete,
  OBJECTPROPERTY(objects.id, 'ExecIsFirstInsertTrigger') as is_first_insert,
  OBJECTPROPERTY(objects.id, 'ExecIsLastInsertTrigger')  as is_last_insert,
  OBJECTPROPERTY(objects.id, 'ExecIsFirstUpdateTrigger') as is_first_update,
  OBJECTPROPERTY(objects.id, 'ExecIsLastUpdateTrigger')  as is_last_update,
  OBJECTPROPERTY(objects.id, 'ExecIsFirstDeleteTrigger') as is_first_delete,
  OBJECTPROPERTY(objects.id, 'ExecIsLastDeleteTrigger')  as is_last_delete
FROM dbo.sysobjects as objects
  INNER JOIN dbo.sysusers AS users ON objects.uid = users.uid
  INNER JOIN dbo.sysobjects AS owners ON owners.id = objects.parent_obj
WHERE
  objects.type = 'TR' AND RTRIM(owners.type) IN ({0})
ORDER BY users.name, objects.name";
		public const string TriggerOrder2005 = @"SELECT
  schemas.name AS schema_name,
  triggers.name AS trigger_name,
  trigger_events.type_desc AS event_type,
  trigger_events.is_first AS is_first,
  trigger_events.is_last AS is_last
FROM sys.triggers as triggers
  INNER JOIN sys.trigger_events as trigger_events
    ON triggers.object_id = trigger_events.object_id
  INNER JOIN sys.objects AS objects
    ON objects.object_id = triggers.parent_id
  INNER JOIN sys.schemas AS schemas
    ON schemas.schema_id = objects.schema_id
WHERE
  RTRIM(objects.type) IN ({0}) AND parent_class = 1
ORDER BY schemas.name, triggers.name";
		public const string DatabaseTriggers2005 = @"SELECT
  t.name AS trigger_name,
  t.create_date AS create_date,
  t.modify_date AS modify_date,
  t.parent_class AS parent_class,
  t.object_id,
  RTRIM(t.type) AS type,
  CASE WHEN t.type = 'TR' THEN sm.definition ELSE NULL END AS trigger_definition,
  CASE WHEN t.type = 'TR' AND sm.definition IS NULL THEN CAST(1 AS bit) ELSE CAST(0 AS bit) END AS encrypted,
  CASE WHEN t.type = 'TA' THEN am.assembly_class ELSE NULL END AS assembly_class,
  CASE WHEN t.type = 'TA' THEN am.assembly_method ELSE NULL END AS assembly_method,
  CASE WHEN t.type = 'TA' THEN assemblies.name ELSE NULL END AS assembly_name,
  CASE WHEN t.type = 'TA' THEN am.execute_as_principal_id ELSE sm.execute_as_principal_id END AS execute_as_principal_id,
  sm.uses_quoted_identifier AS uses_quoted_identifier,
  sm.uses_ansi_nulls AS uses_ansi_nulls,
  t.is_disabled as is_disabled,
  t.is_instead_of_trigger AS is_instead_of_trigger,
  t.is_not_for_replication AS is_not_for_replication,
  principals.name AS execute_as,
  OBJECTPROPERTY(t.object_id, 'ExecIsAfterTrigger') AS after_tr
FROM sys.triggers AS t
  LEFT JOIN sys.sql_modules AS sm ON t.object_id = sm.object_id
  LEFT JOIN sys.assembly_modules AS am ON t.object_id = am.object_id
  LEFT JOIN sys.assemblies AS assemblies ON assemblies.assembly_id = am.assembly_id
  LEFT JOIN sys.database_principals AS principals ON principals.principal_id = sm.execute_as_principal_id OR principals.principal_id = am.execute_as_principal_id
WHERE parent_class = 0
ORDER BY trigger_name";
		public const string DatabaseTriggersAzure = @"SELECT
  t.name AS trigger_name,
  t.create_date AS create_date,
  t.modify_date AS modify_date,
  t.parent_class AS parent_class,
  t.object_id,
  RTRIM(t.type) AS type,
  CASE WHEN t.type = 'TR' THEN sm.definition ELSE NULL END AS trigger_definition,
  CASE WHEN t.type = 'TR' AND sm.definition IS NULL THEN CAST(1 AS bit) ELSE CAST(0 AS bit) END AS encrypted,
  NULL AS assembly_name,
  sm.execute_as_principal_id,
  sm.uses_quoted_identifier AS uses_quoted_identifier,
  sm.uses_ansi_nulls AS uses_ansi_nulls,
  t.is_disabled as is_disabled,
  t.is_instead_of_trigger AS is_instead_of_trigger,
  t.is_not_for_replication AS is_not_for_replication,
  principals.name AS execute_as,
  OBJECTPROPERTY(t.object_id, 'ExecIsAfterTrigger') AS after_tr
FROM sys.triggers AS t
  LEFT JOIN sys.sql_modules AS sm ON t.object_id = sm.object_id
  LEFT JOIN sys.database_principals AS principals ON principals.principal_id = sm.execute_as_principal_id
WHERE parent_class = 0
ORDER BY trigger_name";
		public const string DdlTriggerEvents2005 = @"SELECT
  e.type_desc,
  t.name AS trigger_name,
  e.is_first,
  e.is_last
FROM sys.trigger_events AS e
  LEFT JOIN sys.triggers AS t ON t.object_id = e.object_id
WHERE parent_class = 0
ORDER BY trigger_name";
		public const string DdlTriggerEvents2008 = @"SELECT DISTINCT
  e.type_desc as type_desc,
  t.name AS trigger_name,
  e.is_first,
  e.is_last
FROM sys.trigger_events AS e
  LEFT JOIN sys.triggers AS t ON t.object_id = e.object_id
WHERE parent_class = 0
ORDER BY trigger_name, type_desc";
        public const string User2000 = @"SELECT
    name,
    CASE WHEN isntuser = 1 OR isntgroup = 1 THEN 1 ELSE 0 END AS is_windows_user,
    suser_sname(sid) AS login_name,
    NULL AS certificate_name,
    NULL AS asym_key_name,
    NULL AS default_schema
FROM dbo.sysusers
WHERE issqlrole = 0 AND isapprole = 0";
        public const string User2005 = @"SELECT
    dp.name AS name,
    CASE WHEN dp.type IN ('U', 'G') THEN 1 ELSE 0 END AS is_windows_user,
    suser_sname(dp.sid) AS login_name,
    cert.name AS certificate_name,
    ak.name AS asym_key_name,
    dp.default_schema_name AS default_schema
FROM sys.database_principals AS dp
LEFT JOIN sys.certificates AS cert  ON cert.sid = dp.sid
LEFT JOIN sys.asymmetric_keys AS ak  ON ak.sid = dp.sid
WHERE dp.type IN ('U', 'S', 'G', 'C', 'K')";
        public const string User2012 = @"SELECT
    dp.name AS name,
    CASE WHEN dp.type IN ('U', 'G') THEN 1 ELSE 0 END AS is_windows_user,
    suser_sname(dp.sid) AS login_name,
    cert.name AS certificate_name,
    ak.name AS asym_key_name,
    dp.authentication_type AS authentication_type,
    dp.default_schema_name AS default_schema,
    dp.default_language_name AS default_language
FROM sys.database_principals AS dp
LEFT JOIN sys.certificates AS cert  ON cert.sid = dp.sid
LEFT JOIN sys.asymmetric_keys AS ak  ON ak.sid = dp.sid
WHERE dp.type IN ('U', 'S', 'G', 'C', 'K', 'E', 'X')";
        public const string UserAzure = @"SELECT
    dp.name AS name,
    CASE WHEN dp.type IN ('U', 'G') THEN 1 ELSE 0 END AS is_windows_user,
    null AS certificate_name,
    null AS asym_key_name,
    dp.default_schema_name AS default_schema
FROM sys.database_principals AS dp
WHERE dp.type IN ('U', 'S', 'G', 'C', 'K', 'E', 'X')";
		public const string Views2000 = @"SELECT
    o.name AS view_name
  , USER_NAME(o.uid) AS schema_name
  , o.crdate AS create_date
  , o.refdate AS modify_date
  , o.id AS object_id
  , CAST(o.status & 1073741824 AS bit) AS uses_quoted_identifier
  , CAST(o.status & 536870912 AS bit) AS uses_ansi_nulls
  , OBJECTPROPERTY(o.id, 'IsEncrypted') encrypted
FROM
  dbo.sysobjects AS o
WHERE
  RTRIM(o.xtype) = 'V' AND OBJECTPROPERTY(o.id, 'IsMSShipped') = 0 AND OBJECTPROPERTY(o.id, 'IsSystemTable') = 0
ORDER BY
  schema_name,
  view_name";
		public const string Views2005 = @"SELECT
    o.name AS view_name
  , SCHEMA_NAME(o.schema_id) AS schema_name
  , o.create_date
  , o.modify_date
  , o.object_id
  , o.has_opaque_metadata
  , o.with_check_option
#if(!is_azure_synapse)#
  , OBJECT_DEFINITION(o.object_id) AS view_definition
#else#
  , sm.definition AS view_definition
#endif#
  , CAST (OBJECTPROPERTY(o.object_id, 'ExecIsQuotedIdentOn') AS bit) AS uses_quoted_identifier
  , CAST (OBJECTPROPERTY(o.object_id, 'ExecIsAnsiNullsOn') AS bit) AS uses_ansi_nulls
  , OBJECTPROPERTY(o.object_id, 'IsSchemaBound') AS is_schema_bound
  , OBJECTPROPERTY(o.object_id, 'IsEncrypted') AS is_encrypted
  , isnull(p.name, N'') AS principal_name
FROM sys.views o
LEFT JOIN sys.database_principals p ON p.principal_id = o.principal_id
#if(is_azure_synapse)#
LEFT JOIN sys.sql_modules sm ON sm.object_id = o.object_id
#endif#
WHERE
  o.is_ms_shipped = 0
ORDER BY
  schema_name,
  view_name";
		public const string ViewsBackup = @"SELECT
    o.name AS view_name
  , SCHEMA_NAME(o.schema_id) AS schema_name
  , o.create_date
  , o.modify_date
  , o.object_id
  , o.has_opaque_metadata
  , o.with_check_option
  , s.definition AS view_definition
  , CAST (OBJECTPROPERTY(o.object_id, 'ExecIsQuotedIdentOn') AS bit) AS uses_quoted_identifier
  , CAST (OBJECTPROPERTY(o.object_id, 'ExecIsAnsiNullsOn') AS bit)AS uses_ansi_nulls
  , s.is_schema_bound
  , OBJECTPROPERTY(o.object_id, 'IsEncrypted') encrypted
  , isnull(p.name, N'') AS principal_name
FROM
  sys.views AS o
LEFT JOIN
  sys.sql_modules AS s
  ON o.object_id = s.object_id
LEFT JOIN
  sys.database_principals AS p
  ON p.principal_id = o.principal_id
ORDER BY
  schema_name,
  view_name";
		public const string ViewsIndexes2000 = @"SELECT
  stbl.name AS schema_name,
  i.name AS name,
  views.id AS object_id,
  i.indid AS index_id,
  i.id AS parent_object_id,
  views.name AS parent_name,
  views.xtype AS type,
  CASE WHEN COALESCE(s_obj.id, 0) = 0 THEN 0 ELSE 1 END AS is_unique_constraint,
  CAST(COALESCE(i.status & 2, 0) AS bit) AS is_unique,
  CAST((CASE WHEN i.indid = 1 THEN 1 ELSE 0 END) AS bit) AS is_clustered,
  i.OrigFillFactor AS fill_factor,
  fgi.groupname AS file_group,
  CAST(fgi.status & 16 AS bit) AS is_default_filegroup,
  null AS is_not_for_replication,
  CAST(COALESCE(s_obj.status & 4, 0) AS bit) AS is_system_named,
  CAST(CASE WHEN (i.status & 16777216) <> 0 THEN 1 ELSE 0 END AS bit) AS is_statistic_no_recompute,
  CAST(CASE WHEN (i.status & 256) <> 0 THEN 1 ELSE 0 END AS bit) AS is_padded,
  CAST(CASE WHEN 0 != (i.status & 1) THEN 1 ELSE 0 END AS bit) AS is_ignore_dup_key,
  CAST(CASE WHEN (i.status & 32768) <> 0 THEN 1 ELSE 0 END AS bit) AS is_drop_existing
FROM
  dbo.sysobjects AS views
INNER JOIN
  dbo.sysusers AS stbl
  ON stbl.uid = views.uid
INNER JOIN
  dbo.sysindexes AS i ON (i.indid > 0 AND i.indid < 255)
  AND i.id = views.id
  AND INDEXPROPERTY(i.id,i.name,N'IsStatistics') != 1
  AND INDEXPROPERTY(i.id,i.name,N'IsHypothetical') != 1
LEFT OUTER JOIN
  dbo.sysfilegroups AS fgi
  ON fgi.groupid = i.groupid
LEFT OUTER JOIN
  dbo.sysobjects AS s_obj
  ON s_obj.parent_obj = i.id
  AND s_obj.name = i.name
  AND s_obj.xtype IN ('PK', 'UQ')
WHERE RTRIM(views.type) IN ('V') AND views.status > 0
ORDER BY
  schema_name,
  parent_name,
  name";
		public const string ViewsIndexes = @"SELECT
    SCHEMA_NAME(v.schema_id) AS schema_name
  , v.name AS parent_name
  , i.name AS name
  , RTRIM(k.type) AS type
  , CAST(COALESCE(k.is_system_named, 0) AS bit) AS is_system_named
  , i.is_disabled
  , i.is_unique
  , i.is_unique_constraint
  , i.is_padded
  , i.fill_factor
  , i.ignore_dup_key
  , CASE WHEN isnull(s.no_recompute, 0) = 0 THEN ito.no_recompute ELSE s.no_recompute END AS is_statistic_no_recompute
  , i.allow_row_locks
  , i.allow_page_locks
  , i.type AS index_type
#if(is_2008||is_azure)#
  , i.filter_definition
#endif#
#if(!is_azure_synapse)# 
  , CASE WHEN 'PS' = dps.type THEN dps.name ELSE '' END AS partition_scheme
  , CASE WHEN 'FG' = dps.type THEN dps.name ELSE '' END AS file_group
  , dps.is_default AS is_default_filegroup
#endif#
#if(is_2008&&!is_azure)#
  , CASE WHEN 'FD' = dfs.type THEN dfs.name ELSE '' END AS filestream_filegroup
  , CASE WHEN 'PS' = dfs.type THEN dfs.name ELSE '' END AS filestream_partitionscheme
#endif#
FROM (SELECT * FROM sys.objects WHERE is_ms_shipped = 0 AND RTRIM(type) = 'V') v
JOIN sys.indexes i ON i.index_id > 0 AND i.is_hypothetical = 0 AND i.object_id = v.object_id
#if(is_2008)#
LEFT JOIN sys.tables t ON t.object_id = i.object_id
#else#
LEFT JOIN sys.objects t ON t.object_id = i.object_id AND RTRIM(t.type) = 'U'
#endif#
LEFT JOIN sys.stats s ON s.stats_id = i.index_id AND s.object_id = i.object_id
LEFT JOIN sys.key_constraints k ON k.parent_object_id = i.object_id AND k.unique_index_id = i.index_id
#if(is_2008&&!is_azure)#
LEFT JOIN sys.data_spaces dfs ON dfs.data_space_id = t.filestream_data_space_id
#endif#
#if(!is_azure_synapse)#
LEFT JOIN sys.data_spaces dps ON dps.data_space_id = i.data_space_id
#endif#
LEFT JOIN (
  SELECT
      o.parent_object_id
    , s.no_recompute
    , i.name
  FROM sys.indexes i
  JOIN sys.objects o ON i.object_id = o.object_id
  JOIN sys.stats s ON s.object_id = o.object_id AND s.stats_id = i.index_id
  WHERE o.type = 'IT'
) ito ON ito.parent_object_id = t.object_id AND ito.name = i.name
WHERE i.index_id > 0 AND i.is_hypothetical = 0
ORDER BY
  schema_name,
  parent_name,
  i.name";
		public const string XmlSchemaCollection = @"SELECT
  c.name AS name,
  s.name AS schema_name,
  XML_SCHEMA_NAMESPACE(s.name, c.name) AS text
FROM sys.xml_schema_collections c
INNER JOIN sys.schemas s
  ON c.schema_id = s.schema_id
WHERE
  s.schema_id <> 4
ORDER BY
  schema_name, name";
	}
}
