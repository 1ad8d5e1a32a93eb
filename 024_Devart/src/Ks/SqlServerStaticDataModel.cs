/*
 * Lists every table in the connected database with its schema and primary key constraint name.
 * GetTables runs one query through QueryHelper.ExecuteReader and turns each row into a
 * StaticDataTableItem, in schema-then-table order.
 */
using System.Collections.Generic;
using System.Threading;
using Devart.SytaTor.Utils;

namespace Ks
{
    /// <summary>
    /// Provides the list of tables with their schemas and primary key names from a SQL Server database.
    /// </summary>
    internal class SqlServerStaticDataModel : Devart.SytaTor.SourceControl.LinkStaticDataViewModel
    {
        protected override IEnumerable<Devart.SytaTor.SourceControl.StaticDataTableItem> GetTables(CancellationToken cancellationToken)
        {
            // Database must be set before the call; a null Database fails this guard before any
            // query runs.
            Devart.Guard.ArgumentNotNull(Database, "Database");

            var tables = new List<Devart.SytaTor.SourceControl.StaticDataTableItem>();

            // The LEFT JOIN keeps tables that have no PK constraint, with a NULL pkName. A table
            // has at most one primary key, so each table yields exactly one row.
            QueryHelper.ExecuteReader(
              Database.ConnectionSupport,
              "SELECT\r\n  t.name AS tableName,\r\n  SCHEMA_NAME(t.schema_id) AS schemaName,\r\n  kc.name AS pkName\r\nFROM sys.tables t WITH (NOLOCK)\r\nLEFT JOIN sys.key_constraints kc WITH (NOLOCK) ON t.object_id = kc.parent_object_id AND kc.type = 'PK'\r\nORDER BY schemaName, tableName", null, reader =>
              {
                  while (reader.Read())
                  {
                      // Checked on every row, so cancellation throws OperationCanceledException
                      // mid-read and the partly filled list is never returned.
                      cancellationToken.ThrowIfCancellationRequested();

                      // A NULL pkName becomes a null Key; the other two columns are read with
                      // GetString directly.
                      int keyOrdinal = reader.GetOrdinal("pkName");
                      tables.Add(new Devart.SytaTor.SourceControl.StaticDataTableItem
                      {
                          Name = reader.GetString(reader.GetOrdinal("tableName")),
                          Owner = reader.GetString(reader.GetOrdinal("schemaName")),
                          Key = reader.IsDBNull(keyOrdinal) ? null : reader.GetString(keyOrdinal)
                      });
                  }
              }, Database.Name);

            return tables;
        }
    }
}
