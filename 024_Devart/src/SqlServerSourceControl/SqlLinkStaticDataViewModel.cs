/*
 * Lists the user tables of the current SQL Server database for static-data linking, giving each
 * table's name, schema and primary key constraint name, sorted by schema and then by table.
 */
using System.Collections.Generic;
using System.Data;
using System.Threading;
using Devart.ComponentModel;
using Devart.SytaTor;
using Devart.SytaTor.SourceControl;
using Devart.SytaTor.Utils;

namespace SqlServerSourceControl
{
	internal class SqlLinkStaticDataViewModel : LinkStaticDataViewModel
	{
		protected override IEnumerable<StaticDataTableItem> GetTables(CancellationToken cancellationToken)
		{
			// Database must be assigned before this runs, because its connection support and name
			// drive the query.
			Argument.VerifyNotNull<IDatabase>(base.Database, "Database");
			List<StaticDataTableItem> tables = new List<StaticDataTableItem>();
			// The LEFT JOIN keeps tables that have no primary key; for those, pkName is NULL and
			// Key becomes null.
			QueryHelper.ExecuteUncommitedReader(base.Database.ConnectionSupport, "SELECT\r\n  t.name AS tableName,\r\n  SCHEMA_NAME(t.schema_id) AS schemaName,\r\n  kc.name AS pkName\r\nFROM sys.tables t\r\nLEFT JOIN sys.key_constraints kc ON t.object_id = kc.parent_object_id AND kc.type = 'PK'\r\nORDER BY schemaName, tableName", new ReaderReadDelegate(delegate (IDataReader reader)
			{
				while (reader.Read())
				{
					// Cancellation is checked on every row, so a cancel stops reading mid-result
					// and the exception leaves GetTables without returning a partial list.
					cancellationToken.ThrowIfCancellationRequested();
					int keyOrdinal = reader.GetOrdinal("pkName");
					tables.Add(new StaticDataTableItem
					{
						Name = reader.GetString(reader.GetOrdinal("tableName")),
						Owner = reader.GetString(reader.GetOrdinal("schemaName")),
						Key = reader.IsDBNull(keyOrdinal) ? null : reader.GetString(keyOrdinal)
					});
				}
			}), base.Database.Name);
			return tables;
		}
	}
}
