using System;
using System.Text;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.Common;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.Repository;
using System.Data;
using Devart.SytaTor.Common.SqlServer.SqlParser;
using Devart.SytaTor.Utils;
using SysResense = Devart.SytaTor.DbObjects.SystemObjects.SqlServer.Properties.Resources;
using Devart.SytaTor.Interfaces;

namespace Devart.SytaTor.SourceControl.SqlServer
{
    partial class SqlModelReader
    {
        private class ViewReader : SchemaObjectReader
        {
            private const byte ObjectIdProperty = 255;
            private const byte SourceProperty = 5;

            public ViewReader() : base("Views") { }

            public override string GetQuery(string connectedDatabase)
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
  , s.definition AS view_definition
  , o.with_check_option
  , o.has_opaque_metadata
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
                else if (IsSs2005Plus())
                {
                    return PrepareQuery(
@"SELECT
    o.name AS view_name
  , SCHEMA_NAME(o.schema_id) AS schema_name
  , o.create_date
  , o.modify_date
  , o.object_id
#if(!is_azure_synapse)#
  , OBJECT_DEFINITION(o.object_id) AS view_definition
#else#
  , sm.definition AS view_definition
#endif#
  , o.with_check_option
  , o.has_opaque_metadata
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
  view_name",
GetAzureSynapseParameter());
                }
                else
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
            }

            public override void Read(IDataReader reader)
            {
                SqlViewModel viewModel = new SqlViewModel(new ObjectModelName(Context.NameConverter, (IServerInformation)null), GetObjectModelFactory());
                string schemaName = reader.GetString(reader.GetOrdinal("schema_name"));
                viewModel.Name = reader.GetString(reader.GetOrdinal("view_name"));
                viewModel.CreateDate = DataReaderHelper.GetBy<DateTime>(reader, "create_date", DateTime.MinValue);
                viewModel.ModifyDate = DataReaderHelper.GetBy<DateTime>(reader, "modify_date", DateTime.MinValue);

                viewModel.Properties.SetProperty<long>(ObjectIdProperty, DataReaderHelper.GetBy<int>(reader, "object_id", -1));

                viewModel.AnsiQuotes = reader.GetBoolean(reader.GetOrdinal("uses_quoted_identifier"));
                viewModel.AnsiNulls = reader.GetBoolean(reader.GetOrdinal("uses_ansi_nulls"));
                viewModel.IsEncrypted = DataReaderHelper.GetBy<bool>(reader, (IsSs2005Plus() && !IsBackup) ? "is_encrypted" : "encrypted", false);

                if (IsSs2005Plus() || IsBackup)
                {    
                    viewModel.CheckOption = reader.GetBoolean(reader.GetOrdinal("with_check_option"));
                    viewModel.ViewMetadata = reader.GetBoolean(reader.GetOrdinal("has_opaque_metadata"));
                    viewModel.IsSchemaBound = DataReaderHelper.GetBy<bool>(reader, "is_schema_bound", false);                        

                    if (!viewModel.IsEncrypted)
                    {
                        string definition = reader.GetString(reader.GetOrdinal("view_definition"));
                        viewModel.SetCachedString(SourceProperty, definition, GetFunctionParser());
                    }

                    string principalName = DataReaderHelper.GetBy<string>(reader, "principal_name", null);
                    if (!string.IsNullOrEmpty(principalName))
                    {
                        viewModel.Owner = GetOrAddTable(principalName, DbObjectType.User, DbObjectReferenceType.Owner);
                    }
                }
                ApplyCallback(viewModel, schemaName, null);
            }
        }
    }
}
