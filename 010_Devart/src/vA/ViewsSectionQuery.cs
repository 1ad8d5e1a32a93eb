/*
 * Reads SQL Server views into SqlViewModel objects, one per result row. GetQuery chooses among
 * three query texts. The IsBackup text joins sys.views to sys.sql_modules, and the M5() text uses
 * OBJECT_DEFINITION and OBJECTPROPERTY. The remaining text reads dbo.sysobjects through status bit
 * masks and returns fewer columns. Read fills the model from whatever columns the chosen text
 * supplies, then passes it with its schema name to tVn.
 */
using System;
using System.Data;

using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace vA
{
	internal class ViewsSectionQuery : oAC
	{
        /// <summary>
        /// Key under which Read stores each view's object id in the model's Properties.
        /// </summary>
        public static byte ObjectIdPropertyId = 200;

        // Methods
        public ViewsSectionQuery() : base("Views")
        {
        }

        public override string GetQuery(string name)
        {
            // IsBackup is tested before M5(), so the backup text is returned whenever IsBackup
            // holds, whatever M5() returns.
            if (IsBackup)
            {
                return "SELECT\r\n    o.name AS view_name\r\n  , SCHEMA_NAME(o.schema_id) AS schema_name\r\n  , o.create_date\r\n  , o.modify_date\r\n  , o.object_id\r\n  , o.has_opaque_metadata\r\n  , o.with_check_option\r\n  , s.definition AS view_definition\r\n  , CAST (OBJECTPROPERTY(o.object_id, 'ExecIsQuotedIdentOn') AS bit) AS uses_quoted_identifier\r\n  , CAST (OBJECTPROPERTY(o.object_id, 'ExecIsAnsiNullsOn') AS bit)AS uses_ansi_nulls\r\n  , s.is_schema_bound\r\n  , OBJECTPROPERTY(o.object_id, 'IsEncrypted') encrypted\r\n  , isnull(p.name, N'') AS principal_name\r\nFROM\r\n  sys.views AS o WITH(NOLOCK)\r\nLEFT JOIN\r\n  sys.sql_modules AS s WITH(NOLOCK)\r\n  ON o.object_id = s.object_id\r\nLEFT JOIN\r\n  sys.database_principals AS p WITH(NOLOCK)\r\n  ON p.principal_id = o.principal_id\r\nORDER BY\r\n  schema_name,\r\n  view_name";
            }
            if (M5())
            {
                return "SELECT\r\n    o.name AS view_name\r\n  , SCHEMA_NAME(o.schema_id) AS schema_name\r\n  , o.create_date\r\n  , o.modify_date\r\n  , o.object_id\r\n  , o.has_opaque_metadata\r\n  , o.with_check_option\r\n  , OBJECT_DEFINITION(o.object_id) AS view_definition\r\n  , CAST (OBJECTPROPERTY(o.object_id, 'ExecIsQuotedIdentOn') AS bit) AS uses_quoted_identifier\r\n  , CAST (OBJECTPROPERTY(o.object_id, 'ExecIsAnsiNullsOn') AS bit) AS uses_ansi_nulls\r\n  , OBJECTPROPERTY(o.object_id, 'IsSchemaBound') AS is_schema_bound\r\n  , OBJECTPROPERTY(o.object_id, 'IsEncrypted') AS is_encrypted\r\n  , isnull(p.name, N'') AS principal_name\r\nFROM sys.views o WITH (NOLOCK)\r\nLEFT JOIN sys.database_principals p WITH (NOLOCK) ON p.principal_id = o.principal_id\r\nORDER BY\r\n  schema_name,\r\n  view_name";
            }
            // This text has no definition, check option, opaque metadata, schema binding or
            // principal columns, which is why Read guards the reads of those columns.
            return "SELECT\r\n    o.name AS view_name\r\n  , USER_NAME(o.uid) AS schema_name\r\n  , o.crdate AS create_date\r\n  , o.refdate AS modify_date\r\n  , o.id AS object_id\r\n  , CAST(o.status & 1073741824 AS bit) AS uses_quoted_identifier\r\n  , CAST(o.status & 536870912 AS bit) AS uses_ansi_nulls\r\n  , OBJECTPROPERTY(o.id, 'IsEncrypted') encrypted\r\nFROM\r\n  dbo.sysobjects AS o WITH(NOLOCK)\r\nWHERE\r\n  RTRIM(o.xtype) = 'V' AND OBJECTPROPERTY(o.id, 'IsMSShipped') = 0 AND OBJECTPROPERTY(o.id, 'IsSystemTable') = 0\r\nORDER BY\r\n  schema_name,\r\n  view_name";
        }

        public override void Read(IDataReader reader)
        {
            Devart.SytaTor.DbObjectModels.SqlServer.SqlViewModel viewModel = new Devart.SytaTor.DbObjectModels.SqlServer.SqlViewModel(new ObjectModelName(Context.NameConverter, null), V9());
            string schemaName = reader.GetString(reader.GetOrdinal("schema_name"));
            viewModel.Name = reader.GetString(reader.GetOrdinal("view_name"));
            viewModel.CreateDate = yV.bW<DateTime>(reader, "create_date", DateTime.MinValue);
            viewModel.ModifyDate = yV.bW<DateTime>(reader, "modify_date", DateTime.MinValue);
            // The int id is widened to long before it is stored under ObjectIdPropertyId.
            int tmpObjectId = yV.bW<int>(reader, "object_id", -1);
            viewModel.Properties.SetProperty(ViewsSectionQuery.ObjectIdPropertyId, (long)tmpObjectId);
            viewModel.AnsiQuotes = reader.GetBoolean(reader.GetOrdinal("uses_quoted_identifier"));
            viewModel.AnsiNulls = reader.GetBoolean(reader.GetOrdinal("uses_ansi_nulls"));
            // The M5() query aliases this column is_encrypted; the backup and fallback queries
            // name it encrypted.
            viewModel.IsEncrypted = yV.bW<bool>(reader, !IsBackup && M5() ? "is_encrypted" : "encrypted", false);
            // Only the backup and M5() texts return with_check_option, has_opaque_metadata,
            // is_schema_bound, view_definition and principal_name. This condition matches exactly
            // those two cases, so the reads below never look for a column the fallback text lacks.
            if (M5() || IsBackup)
            {
                viewModel.CheckOption = reader.GetBoolean(reader.GetOrdinal("with_check_option"));
                viewModel.ViewMetadata = reader.GetBoolean(reader.GetOrdinal("has_opaque_metadata"));
                viewModel.IsSchemaBound = yV.bW<bool>(reader, "is_schema_bound", false);

                // The definition is read only when IsEncrypted is false, since an encrypted view
                // has a null definition and GetString would throw on it.
                if (!viewModel.IsEncrypted) 
                {
                    string viewDefinition = reader.GetString(reader.GetOrdinal("view_definition"));

                    // The definition is not assigned to a property directly; it is handed to
                    // SetCachedString along with 5 and this section's Cache.
                    DbObjectModelExtensions.SetCachedString(viewModel, 5, viewDefinition, Cache);
                }
                // Both texts that reach this line turn a missing principal into N'' through
                // isnull. An empty string here therefore leaves Owner unset.
                string ownerName = yV.bW<string>(reader, "principal_name", null);
                if (!string.IsNullOrEmpty(ownerName))
                {
                    viewModel.Owner = Dj(ownerName, Devart.SytaTor.DbObjectType.User, "ObjectOwner");
                }
            }

            this.tVn(viewModel, schemaName, null);
        }
    }
}
