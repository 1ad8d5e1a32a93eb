using Devart.SytaTor.DbObjectModels.SqlServer;
using System.Collections.Generic;
using Devart.SytaTor.DbObjectModels;
using System.Data;
using Devart.SytaTor.Common;
using Devart.SytaTor;

namespace f36l {

	internal class TableTypeColumnsQuery : Edlw {

		public TableTypeColumnsQuery() : base(DbObjectType.UserTableType) {
		}

		public override string xdRp(string reference) {
			if (!B3zl()) {
				throw new System.NotSupportedException();
			}
			var sb = r36u(@"SELECT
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
      , MAX(CAST(i.is_primary_key AS int)) AS is_primary_key
    FROM (SELECT * FROM sys.indexes WHERE is_unique = 1 AND index_id > 0 AND is_hypothetical = 0) i
      INNER JOIN sys.index_columns ic ON i.object_id = ic.object_id AND i.index_id = ic.index_id
    GROUP BY ic.object_id, ic.column_id
  ) ix ON ix.object_id = c.object_id AND ix.column_id = c.column_id
ORDER BY schemas.name, o.name, c.column_id"
				, H3z2()
				, new System.Collections.Generic.KeyValuePair<string, object>("is_TemporalTableSupported", K36N().IsPropertySupported("SupportsTemporalTables")));
			return sb;
		}
	}

	internal class TableTypeDefaultConstraintsQuery : Mdl5 {

		public TableTypeDefaultConstraintsQuery() : base(DbObjectType.UserTableType) {
		}

		public override string xdRp(string reference) {
			if (B3zl()) {
				return r36u(@"SELECT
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
  schema_name, parent_name"
				, T3zG()
				, h3zU());
			}
			throw new System.NotSupportedException();
		}
	}

	internal class TableTypeIndexConstraintsQuery : bdou {

		public TableTypeIndexConstraintsQuery() : base(DbObjectType.UserTableType, "Table Type Index Constraints", false, false) {
		}

		public override string xdRp(string reference) {
			if (B3zl()) {
				return r36u(@"SELECT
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
  schema_name, parent_name, i.name"
				, T3zG()
				, s3zs()
				, h3zU());
			}
			throw new System.NotSupportedException();
		}
	}

	internal class TableTypesQuery : td4f {

		public TableTypesQuery() : base("Table Types") {
		}

		public override string GetQuery(string database) {
			if (B3zl()) {
				return r36u(@"SELECT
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
  t.name"
				, s3zs());
			}
			throw new System.NotSupportedException();

		}
		public override void Read(System.Data.IDataReader r) {
			var model = new SqlTableTypeModel(new ObjectModelName(Context.NameConverter), F36T());
			model.Name = r.GetString(r.GetOrdinal("name"));
			Ed4c(model, r.GetString(r.GetOrdinal("schema_name")), null);
			if (K36N().IsPropertySupported("SupportsMemoryOptimizedData")) {
				model.MemoryOptimization = e364.U36r(r, "is_memory_optimized", false);
			}
		}
	}

	internal class DatabaseTriggerEventsQuery : Vdoe {

		public DatabaseTriggerEventsQuery() : base("Triggers Events", DbObjectType.Trigger | DbObjectType.DdlTrigger | DbObjectType.Database) {
		}

		public override string xdRp(string database) {
			if (B3zl()) {
				return @"SELECT DISTINCT
  e.type_desc as type_desc,
  t.name AS trigger_name,
  e.is_first,
  e.is_last
FROM sys.trigger_events AS e
  LEFT JOIN sys.triggers AS t ON t.object_id = e.object_id
WHERE parent_class = 0
ORDER BY trigger_name, type_desc";
			}
			if (o366()) {
				return @"SELECT
  e.type_desc,
  t.name AS trigger_name,
  e.is_first,
  e.is_last
FROM sys.trigger_events AS e
  LEFT JOIN sys.triggers AS t ON t.object_id = e.object_id
WHERE parent_class = 0
ORDER BY trigger_name";
			}
			throw new System.NotSupportedException();
		}

		public override void Read(IDataReader r) {
			var name = r.GetString(r.GetOrdinal("trigger_name"));
			var parent = vdR2(name, Context.GetDatabaseName()) as SqlTriggerModel;
			if (parent != null && SqlTriggerEvent.TryParse(r.GetString(r.GetOrdinal("type_desc")), out var e)) {
				var value = (SqlTriggerEvent)parent.ExecutionEvents;
				value |= e;
				parent.ExecutionEvents = (TriggerEvent)value;
				if (parent.TriggerOrders == null) {
					parent.TriggerOrders = new System.Collections.Generic.Dictionary<SqlTriggerEvent, TriggerOrder>();
				}
				parent.TriggerOrders[e] = U36I.m36O(r, "is_first", "is_last");
			}
		}
	}

	internal class TriggersOrderQuery : xdo5 {

		public TriggersOrderQuery() : base(DbObjectType.Schema | DbObjectType.Trigger, "Triggers Order") {
		}

		public override string xdRp(string database) {
			var queryFormat = o366() ?
				@"SELECT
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
ORDER BY schemas.name, triggers.name" :
				@"SELECT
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

			return string.Format(queryFormat, U36I.r36J(DbObjectType.Table | DbObjectType.View));
		}

		public override void Read(IDataReader r) {
			var schemaName = r.GetString(r.GetOrdinal("schema_name"));
			var name = r.GetString(r.GetOrdinal("trigger_name"));
			var parent = vdR2(name, schemaName) as SqlTriggerModel;
			if (parent != null) {
				var triggerOrders = parent.TriggerOrders;
				if (triggerOrders == null) {
					parent.TriggerOrders = triggerOrders = new System.Collections.Generic.Dictionary<SqlTriggerEvent, TriggerOrder>();
				}
				if (o366()) {
					var trigEvent = SqlTriggerEvent.Parse(r.GetString(r.GetOrdinal("event_type")));
					triggerOrders[trigEvent] = U36I.m36O(r, "is_first", "is_last");
					return;
				}
				if (r.GetBoolean(r.GetOrdinal("is_insert"))) {
					triggerOrders[SqlTriggerEvent.Insert] = U36I.m36O(r, "is_first_insert", "is_last_insert");
				}
				if (r.GetBoolean(r.GetOrdinal("is_update"))) {
					triggerOrders[SqlTriggerEvent.Update] = U36I.m36O(r, "is_first_update", "is_last_update");
				}
				if (r.GetBoolean(r.GetOrdinal("is_delete"))) {
					triggerOrders[SqlTriggerEvent.Delete] = U36I.m36O(r, "is_first_delete", "is_last_delete");
				}
			}
		}
	}

	internal class UsersQuery : LdCN {

		public UsersQuery() : base("Users") {
		}

		public override string GetQuery(string database) {
			const string UserSimplePrincipals = "'U', 'S', 'G', 'C', 'K'";
			const string UserComplexPrincipals = "'U', 'S', 'G', 'C', 'K', 'E', 'X'";
			const string userRoleApplication = "isntuser = 1 OR isntgroup = 1";
			if (P36f() || D361()) {
				return $@"SELECT
    dp.name AS name,
    CASE WHEN dp.type IN ('U', 'G') THEN 1 ELSE 0 END AS is_windows_user,
    null AS certificate_name,
    null AS asym_key_name,
    dp.default_schema_name AS default_schema
FROM sys.database_principals AS dp
WHERE dp.type IN ({UserComplexPrincipals})";
			}
			if (K3zQ()) {
				return $@"SELECT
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
WHERE dp.type IN ({UserComplexPrincipals})";
			}
			if (o366()) {
				return $@"SELECT
    dp.name AS name,
    CASE WHEN dp.type IN ('U', 'G') THEN 1 ELSE 0 END AS is_windows_user,
    suser_sname(dp.sid) AS login_name,
    cert.name AS certificate_name,
    ak.name AS asym_key_name,
    dp.default_schema_name AS default_schema
FROM sys.database_principals AS dp
LEFT JOIN sys.certificates AS cert  ON cert.sid = dp.sid
LEFT JOIN sys.asymmetric_keys AS ak  ON ak.sid = dp.sid
WHERE dp.type IN ({UserSimplePrincipals})";
			}
			return $@"SELECT
    name,
    CASE WHEN {userRoleApplication} THEN 1 ELSE 0 END AS is_windows_user,
    suser_sname(sid) AS login_name,
    NULL AS certificate_name,
    NULL AS asym_key_name,
    NULL AS default_schema
FROM dbo.sysusers
WHERE issqlrole = 0 AND isapprole = 0";
		}


		public override void Read(System.Data.IDataReader r) {
			var model = new SqlUserModel(new ObjectModelName(Context.NameConverter), F36T());
			model.Name = r.GetString(r.GetOrdinal("name"));
			model.IsWindowUser = r.GetBoolean(r.GetOrdinal("is_windows_user"));
			if (!P36f() && !D361()) {
				model.LoginName = e364.U36r<string>(r, "login_name", null);
				if (model.LoginName == "\\" && (bool)(Context.ServerInfo.GetProperty("IsOnLinux") ?? false)) {
					model.LoginName = string.Empty;
				}
			}
			model.CertificateName = e364.U36r<string>(r, "certificate_name");
			model.AsymmetricKey = e364.U36r<string>(r, "asym_key_name");
			if (K3zQ() && !P36f() && !D361()) {
				model.DefaultLanguage = e364.U36r<string>(r, "default_language");
				model.AuthentificationType = (AuthentificationType)(byte)r.GetInt32(r.GetOrdinal("authentication_type"));
			}
			I36i(model, e364.U36r<string>(r, "default_schema"));
			FdCG(model, null);
		}
	}

	internal class ViewIndexesQuery : bdou {

		public ViewIndexesQuery() : base(DbObjectType.View, "Views Indexes", true, true) {
		}

		public override string xdRp(string database) {
			if (!o366()) {
				return @"SELECT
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
			}

			return r36u(@"SELECT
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
  i.name"
			, h3zU()
			, T3zw()
			, v3zT());
		}

		public override void Read(System.Data.IDataReader r) {
			var schemaName = r.GetString(r.GetOrdinal("schema_name"));
			var parentName = r.GetString(r.GetOrdinal("parent_name"));
			var index = tdoy(r);
			Ndoj(index, schemaName, parentName);
		}
	}

}
