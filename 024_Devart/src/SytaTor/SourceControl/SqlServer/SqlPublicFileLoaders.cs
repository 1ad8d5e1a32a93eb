using Devart.SytaTor;
using Devart.SytaTor.Common.SqlServer;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.IO.DbObjectLoaders;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace sytaTor.SourceControl.SqlServer
{
  internal class SqlDatabasesFileLoader : BaseDesignSourceFileLoader
  {
    private IDbObjectModel serverModel;
    private string link_DatabaseName;

    public SqlDatabasesFileLoader()
      : base("Databases")
    {
    }

    public override string GetQuery(string objectName)
    {
      link_DatabaseName = objectName;
      bool hasDatabase = !String.IsNullOrEmpty(objectName);
      if (hasDatabase)
      {
        objectName = Context.NameConverter.DoubleStringQuote(objectName);
        objectName = "'" + objectName + "'";
      }

      string script;
      Dictionary<string, object> parameters;
      if (IsEnterprise2012())
      {
        script = @"SELECT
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
  is_parameterization_forced,
  is_recursive_triggers_on,
  is_query_store_on,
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
  db.is_read_only
FROM sys.databases AS db
#if(has_Database)#
WHERE db.name = N{0}
#endif#
ORDER BY db.name";
      }
      else if (IsSqlServer2014())
      {
        script = @"SELECT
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
  is_encrypted,
  CASE WHEN ct_db.database_id IS NOT NULL THEN 1 ELSE 0 END AS is_change_tracking_on,
  ct_db.is_auto_cleanup_on,
  ct_db.retention_period,
  ct_db.retention_period_units_desc,
  is_trustworthy_on,
  is_db_chaining_on,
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
#if(has_QueryStore)#
  is_query_store_on,
#endif#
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
  db.is_read_only
FROM sys.databases AS db
  LEFT JOIN sys.change_tracking_databases AS ct_db ON ct_db.database_id = db.database_id
  LEFT JOIN sys.database_filestream_options AS db_fs ON db_fs.database_id = db.database_id
  LEFT OUTER JOIN sys.server_principals sp ON db.owner_sid = sp.sid
#if(has_Database)#
WHERE db.name = N{0}
#endif#
ORDER BY db.name";
      }
      else if (IsSqlServer2012())
      {
        script = @"SELECT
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
  is_encrypted,
  CASE WHEN ct_db.database_id IS NOT NULL THEN 1 ELSE 0 END AS is_change_tracking_on,
  ct_db.is_auto_cleanup_on,
  ct_db.retention_period,
  ct_db.retention_period_units_desc,
  is_trustworthy_on,
  is_db_chaining_on,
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
  db.is_read_only
FROM sys.databases AS db
  LEFT JOIN sys.change_tracking_databases AS ct_db ON ct_db.database_id = db.database_id
  LEFT OUTER JOIN sys.server_principals sp ON db.owner_sid = sp.sid
#if(has_Database)#
WHERE db.name = N{0}
#endif#
ORDER BY db.name";
      }
      else if (IsSqlServer2008())
      {
        script = @"SELECT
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
  db.is_read_only
FROM sys.databases AS db
  LEFT OUTER JOIN sys.server_principals sp ON db.owner_sid = sp.sid
#if(has_Database)#
WHERE db.name = N{0}
#endif#
ORDER BY db.name";
      }
      else
      {
        script = @"SELECT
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
#if(has_Database)#
WHERE name = N{0}
#endif#
ORDER BY name";
      }

      parameters = new Dictionary<string, object>() { { "has_Database", hasDatabase }};
      if (IsSqlServer2014())
      {
        parameters["has_QueryStore"] = HasQueryStore();
      }

      return String.Format(TextParameters(script, parameters.ToArray()), objectName);
    }

    public override void BeforeFetch()
    {
      base.BeforeFetch();
      serverModel = Context.GetRootModel(DbObjectType.Server);
    }

    public override void Read(IDataReader reader)
    {
      SqlDatabaseModel entry = new SqlDatabaseModel(
        new ObjectModelName(Context.NameConverter, null), Location);
      entry.Name = reader.GetString(reader.GetOrdinal("name"));
      entry.CompatibilityLevel = reader.GetInt32(reader.GetOrdinal("compatibility_level"));
      entry.CollationName = reader.GetString(reader.GetOrdinal("collation_name"));
      entry.CreateDate = reader.GetNullableValue<DateTime>("create_date", DateTime.MinValue);
      entry.IsAutoCreateStats = reader.GetBoolean(reader.GetOrdinal("is_auto_create_stats_on"));
      entry.IsAutoUpdateStats = reader.GetBoolean(reader.GetOrdinal("is_auto_update_stats_on"));
      entry.IsAnsiNullDefault = reader.GetBoolean(reader.GetOrdinal("is_ansi_null_default_on"));
      entry.IsAnsiNulls = reader.GetBoolean(reader.GetOrdinal("is_ansi_nulls_on"));
      entry.IsAnsiPadding = reader.GetBoolean(reader.GetOrdinal("is_ansi_padding_on"));
      entry.IsAnsiWarnings = reader.GetBoolean(reader.GetOrdinal("is_ansi_warnings_on"));
      entry.IsRecursiveTriggers = reader.GetBoolean(reader.GetOrdinal("is_recursive_triggers_on"));
      entry.PageVerify = ParseUtils.ParsePageVerify(reader.GetString(reader.GetOrdinal("page_verify")));
      entry.IsDbChaining = reader.GetBoolean(reader.GetOrdinal("is_db_chaining_on"));
      entry.IsFulltextEnabled = reader.GetBoolean(reader.GetOrdinal("is_fulltext_enabled"));
      entry.Recovery = reader.GetString(reader.GetOrdinal("recovery"));
      entry.IsAutoShrink = reader.GetBoolean(reader.GetOrdinal("is_auto_shrink_on"));
      entry.IsCursorCloseOnCommit = reader.GetBoolean(reader.GetOrdinal("is_cursor_close_on_commit_on"));
      entry.IsCursorDefaultLocal = reader.GetBoolean(reader.GetOrdinal("is_cursor_default_local"));
      entry.IsArithabort = reader.GetBoolean(reader.GetOrdinal("is_arithabort_on"));
      entry.IsConcatNullYieldsNull = reader.GetBoolean(reader.GetOrdinal("is_concat_null_yields_null_on"));
      entry.IsNumericRoundabort = reader.GetBoolean(reader.GetOrdinal("is_numeric_roundabort_on"));
      entry.IsQuotedIdentifier = reader.GetBoolean(reader.GetOrdinal("is_quoted_identifier_on"));
      entry.IsAutoClose = reader.GetBoolean(reader.GetOrdinal("is_auto_close_on"));
      entry.IsOffline = reader.GetBoolean(reader.GetOrdinal("is_offline"));
      entry.IsRestoring = reader.GetBoolean(reader.GetOrdinal("is_restoring"));
      entry.IsRecovering = reader.GetBoolean(reader.GetOrdinal("is_recovering"));
      entry.IsRecoveryPending = reader.GetBoolean(reader.GetOrdinal("is_recovery_pending"));
      entry.IsSuspect = reader.GetBoolean(reader.GetOrdinal("is_suspect"));
      entry.IsEmergency = reader.GetBoolean(reader.GetOrdinal("is_emergency"));
      entry.IsInStandby = reader.GetBoolean(reader.GetOrdinal("is_in_standby"));
      entry.IsReadOnly = reader.GetBoolean(reader.GetOrdinal("is_read_only"));
      entry.UserAccess = ParseUtils.ParseUserAccess(reader.GetString(reader.GetOrdinal("user_access_desc")));
      entry.AddReference(new DbObjectReference()
      {
        ReferenceType = DbObjectReferenceType.ThisDependsOn,
        Name = reader.GetNullableValue<string>("principal_name", string.Empty),
        Location = Location,
        ObjectType = DbObjectType.ServerPrincipals
      });

      if (IsSqlServer2008())
      {
        entry.IsAutoUpdateStatsAsync = reader.GetBoolean(reader.GetOrdinal("is_auto_update_stats_async_on"));
        entry.IsDateCorrelation = reader.GetBoolean(reader.GetOrdinal("is_date_correlation_on"));
        entry.IsParameterizationForced = reader.GetBoolean(reader.GetOrdinal("is_parameterization_forced"));
        entry.IsTrustworthy = reader.GetBoolean(reader.GetOrdinal("is_trustworthy_on"));
        entry.IsBrokerEnabled = reader.GetBoolean(reader.GetOrdinal("is_broker_enabled"));
        entry.ServiceBrokerInstance = reader.GetGuid(reader.GetOrdinal("service_broker_guid"));
        entry.IsReadCommitedSnapshot = reader.GetBoolean(reader.GetOrdinal("is_read_committed_snapshot_on"));
        entry.IsSnapshotIsolation = reader.GetNullableValue<bool>("snapshot_isolation_state", false);
        entry.IsSnapshot = reader.GetInt32(reader.GetOrdinal("source_database_id")) > 0;
      }

      if (IsSqlServer2012())
      {
        entry.IsHonorBrokerPriority = reader.GetBoolean(reader.GetOrdinal("is_honor_broker_priority_on"));
        entry.IsEncrypted = reader.GetBoolean(reader.GetOrdinal("is_encrypted"));
        bool isChangeTracking = reader.GetBoolean(reader.GetOrdinal("is_change_tracking_on"));
        entry.IsChangeTracking = isChangeTracking;
        if (isChangeTracking)
        {
          int ordinal = reader.GetOrdinal("is_auto_cleanup_on");
          entry.IsAutoCleanup = !reader.IsDBNull(ordinal) && reader.GetBoolean(ordinal);
          ordinal = reader.GetOrdinal("retention_period");
          entry.RetentionPeriod = reader.IsDBNull(ordinal) ? 0 : reader.GetInt32(ordinal);
          ordinal = reader.GetOrdinal("retention_period_units_desc");
          entry.RetentionPeriodUnits = ParseUtils.ParseRetentionPeriodUnits(reader.GetString(ordinal));
        }
      }

      if (IsSqlServer2014())
      {
        entry.Containment = reader.GetBoolean(reader.GetOrdinal("containment"));
        if (!IsEnterprise2012())
        {
          entry.NonTransactedAccess = ParseUtils.ParseNonTransactedAccess(reader.GetString(reader.GetOrdinal("non_transacted_access_desc")));
          entry.DirectoryName = reader.GetString(reader.GetOrdinal("directory_name"));
        }
        string str = reader.GetString(reader.GetOrdinal("default_fulltext_language_name"));
        if (!String.IsNullOrEmpty(str))
        {
          entry.DefaultFulltextLanguage = str;
        }
        str = reader.GetString(reader.GetOrdinal("default_language_name"));
        if (!String.IsNullOrEmpty(str))
        {
          entry.DefaultLanguage = str;
        }
        entry.NestedTriggers = reader.GetNullableValue<bool>("is_nested_triggers_on", true);
        entry.TransformNoiseWords = reader.GetNullableValue<bool>("is_transform_noise_words_on", false);
        entry.TwoDigitYearCutoff = reader.GetNullableValue<int>("two_digit_year_cutoff", 0);
      }

      if (IsEnterprise2012())
      {
        entry.MaxSize = new UnitByte(reader.GetNullableValue<long>("MaxSize", 0L), BinaryPrefixes.None);
        entry.Edition = reader.GetString(reader.GetOrdinal("Edition"));
      }

      if (HasQueryStore())
      {
        entry.QueryStore.Enabled = reader.GetBoolean(reader.GetOrdinal("is_query_store_on"));
      }

      AddDatabaseToModel(entry);
    }

    private void AddDatabaseToModel(IDbObjectModel model)
    {
      if (String.Compare(model.Name, link_DatabaseName, !GetConnectionInformation().IsDatabaseNameCaseSensitive) != 0)
      {
        throw new InvalidOperationException("Database name " + model.Name + " is not equal to link's database " + link_DatabaseName + ".");
      }

      Context.SetRootModel(model);
      model.RootUID = model.ParentUID = serverModel.UID;
      model.Parent = new DbObjectReference()
      {
        ObjectType = DbObjectType.Server
      };
      AddToModel(model, null);
    }
  } // SqlDatabasesFileLoader

  internal class SqlDatabasesScopedFileLoader : BaseDesignSourceFileLoader
  {
    private SqlDatabaseModel databaseModel;

    public SqlDatabasesScopedFileLoader()
      : base("DatabasesScoped")
    {
    }

    public override string GetQuery(string objectName)
    {
      if (!IsEnterprise2012() && HasQueryStore())
      {
        return @"
SELECT
  MAX(CASE WHEN name = 'MAXDOP' THEN value END) AS maxpod,
  MAX(CASE WHEN name = 'MAXDOP' THEN value_for_secondary END) AS maxpod_secondary,
  MAX(CASE WHEN name = 'LEGACY_CARDINALITY_ESTIMATION' THEN value END) AS legacy_cardinality_estimation,
  MAX(CASE WHEN name = 'LEGACY_CARDINALITY_ESTIMATION' THEN value_for_secondary END) AS legacy_cardinality_estimation_secondary,
  MAX(CASE WHEN name = 'PARAMETER_SNIFFING' THEN value END) AS parameter_sniffing,
  MAX(CASE WHEN name = 'PARAMETER_SNIFFING' THEN value_for_secondary END) AS parameter_sniffing_secondary,
  MAX(CASE WHEN name = 'QUERY_OPTIMIZER_HOTFIXES' THEN value END) AS query_optimizer_hotfixes,
  MAX(CASE WHEN name = 'QUERY_OPTIMIZER_HOTFIXES' THEN value_for_secondary END) AS query_optimizer_hotfixes_secondary
FROM sys.database_scoped_configurations";
      }

      throw new NotSupportedException();
    }

    public override void BeforeFetch()
    {
      base.BeforeFetch();
      databaseModel = (SqlDatabaseModel)Context.GetRootModel(DbObjectType.Database);
    }

    public override void Read(IDataReader reader)
    {
      databaseModel.MaxDop.PrimaryValue = reader.GetInt32(reader.GetOrdinal("maxpod"));
      int ordinal = reader.GetOrdinal("maxpod_secondary");
      if (!reader.IsDBNull(ordinal))
      {
        databaseModel.MaxDop.SecondaryValue = reader.GetInt32(ordinal);
      }

      databaseModel.LegacyCardinalityEstimation.PrimaryValue = reader.GetInt32(reader.GetOrdinal("legacy_cardinality_estimation")) != 0;
      ordinal = reader.GetOrdinal("legacy_cardinality_estimation_secondary");
      if (!reader.IsDBNull(ordinal))
      {
        databaseModel.LegacyCardinalityEstimation.SecondaryValue = reader.GetInt32(ordinal) != 0;
      }

      databaseModel.ParameterSniffing.PrimaryValue = reader.GetInt32(reader.GetOrdinal("parameter_sniffing")) != 0;
      ordinal = reader.GetOrdinal("parameter_sniffing_secondary");
      if (!reader.IsDBNull(ordinal))
      {
        databaseModel.ParameterSniffing.SecondaryValue = reader.GetInt32(ordinal) != 0;
      }

      databaseModel.QueryOptimizerHotfixes.PrimaryValue = reader.GetInt32(reader.GetOrdinal("query_optimizer_hotfixes")) != 0;
      ordinal = reader.GetOrdinal("query_optimizer_hotfixes_secondary");
      if (!reader.IsDBNull(ordinal))
      {
        databaseModel.QueryOptimizerHotfixes.SecondaryValue = reader.GetInt32(ordinal) != 0;
      }
    }
  } // SqlDatabasesScopedFileLoader

  internal class SqlDatabaseDdlTriggerExtendedPropertiesFileLoader : SqlDatabaseExtendedPropertiesFileLoader
  {
    public SqlDatabaseDdlTriggerExtendedPropertiesFileLoader()
      : base(DbObjectType.Database | DbObjectType.DdlTrigger, "DdlTriggerExtendedProperties")
    {
    }

    public override string GetQuery(string database)
    {
      if (IsSqlServer2008())
      {
        return @"SELECT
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
      }

      throw new NotSupportedException();
    }

    public override void Read(IDataReader reader)
    {
      SqlExtendedPropertyModel model = CreateSqlExtendedPropertyModel(reader);
      string triggerName = reader.GetString(reader.GetOrdinal("object_name"));
      reader.GetString(reader.GetOrdinal("type"));
      model.Parent = CreateDbObjectReference(triggerName, DbObjectType.DdlTrigger, DbObjectReferenceType.First);
      model.Parent.Parent = CreateDbObjectReference(Context.GetDatabaseName(), DbObjectType.Database, DbObjectReferenceType.First);
      AddToModel(model, null);
    }
  } // SqlDatabaseDdlTriggerExtendedPropertiesFileLoader
}
