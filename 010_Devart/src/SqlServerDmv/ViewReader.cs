using System;
using System.Data;
using System.Collections.Generic;

using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Documenter.SqlServer;

namespace SqlServerDmv
{
	internal class ViewReader : DmvObjectReader
	{
		private const byte ViewDefinitionSegment = 5;

		private const Devart.SytaTor.DbObjectReferenceType OwnerReferenceType = (Devart.SytaTor.DbObjectReferenceType)18;

		public ViewReader()
			: base("Views")
		{
		}

		public override string GetQuery(string cacheName)
		{
			if (IsBackup)
			{
				return
@"SELECT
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
			}

			if (!IsSql2005OrLater())
			{
				return
@"SELECT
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
			}

			return PreprocessQuery(
@"SELECT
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
  view_name", new KeyValuePair<string, object>[] { GetAzureSynapseCondition() });
		}

		public static byte ObjectIdProperty = 200;

		public override void Read(IDataReader r)
		{
			SqlViewModel model = new SqlViewModel(new ObjectModelName(Context.NameConverter, null), ReadFillInfo());

			String schemaName = r.GetString(r.GetOrdinal("schema_name"));
			model.Name = r.GetString(r.GetOrdinal("view_name"));
			model.CreateDate = r.GetValue<DateTime>("create_date", DateTime.MinValue); ;
			model.ModifyDate = r.GetValue<DateTime>("modify_date", DateTime.MinValue); ;
			model.Properties.SetProperty<long>(ObjectIdProperty, (long)r.GetValue<Int32>("object_id", -1));
			model.AnsiQuotes = r.GetBoolean(r.GetOrdinal("uses_quoted_identifier"));
			model.AnsiNulls = r.GetBoolean(r.GetOrdinal("uses_ansi_nulls"));
			model.IsEncrypted = r.GetValue<bool>((IsSql2005OrLater() && !IsBackup) ? "is_encrypted" : "encrypted", false);

			if (IsSql2005OrLater() || IsBackup)
			{
				model.CheckOption = r.GetBoolean(r.GetOrdinal("with_check_option"));
				model.ViewMetadata = r.GetBoolean(r.GetOrdinal("has_opaque_metadata"));
				model.IsSchemaBound = r.GetValue<bool>("is_schema_bound", false);

				if (model.IsEncrypted == false)
				{
					String definition = r.GetString(r.GetOrdinal("view_definition"));
					model.SetCachedString(ViewDefinitionSegment, definition, Cache);
				}

				String ownerName = r.GetValue<String>("principal_name", null);
				if (string.IsNullOrEmpty(ownerName) == false)
				{
					model.Owner = NewObjectRef(ownerName, Devart.SytaTor.DbObjectType.User, OwnerReferenceType);
				}
			}

			ReadAttributes(model, schemaName, null);
		}
	}
}
