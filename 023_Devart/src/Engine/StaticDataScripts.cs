using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Devart.SytaTor;
using Devart.SytaTor.Data;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.SytaTor.Utils;

/// <summary>
/// The data scripts of the static-data tables of a link: one script per table in the folder's
/// Data subfolder (Data\schema.table.sql), holding an INSERT per row.
/// </summary>
internal static class StaticDataScripts
{
    public const string Subfolder = "Data";

    /// <summary>
    /// The path of the table's data script relative to the linked folder.
    /// </summary>
    public static string GetRelativePath(string table)
    {
        return Path.Combine(Subfolder, table + ".sql");
    }

    /// <summary>
    /// The table "schema.table" among the database's objects that the session read; null when the
    /// database lacks it.
    /// </summary>
    public static SqlSchemaObject FindTable(IEnumerable<IDbObject> databaseObjects, string table)
    {
        return databaseObjects.OfType<SqlSchemaObject>().FirstOrDefault(o => o.Model.ObjectType == DbObjectType.Table && string.Equals(o.SchemaName + "." + o.Name, table, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// "[schema].[table]" of "schema.table".
    /// </summary>
    public static string Quote(string table)
    {
        int dot = table.IndexOf('.');
        return dot < 0 ? QuoteName(table) : QuoteName(table.Substring(0, dot)) + "." + QuoteName(table.Substring(dot + 1));
    }

    private static string QuoteName(string name)
    {
        return "[" + name.Replace("]", "]]") + "]";
    }

    /// <summary>
    /// The data script of the table's rows in the database.
    /// </summary>
    public static string GetScript(IDataConnectionSupport connection, string database, string table)
    {
        StringBuilder script = new StringBuilder();
        string quoted = Quote(table);
        QueryHelper.ExecuteReader(connection, "SELECT * FROM " + quoted, null, reader =>
        {
            List<string> columns = Enumerable.Range(0, reader.FieldCount).Select(i => QuoteName(reader.GetName(i))).ToList();
            while (reader.Read())
            {
                script.Append("INSERT INTO ").Append(quoted).Append(" (").Append(string.Join(", ", columns)).Append(") VALUES (");
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    if (i > 0)
                        script.Append(", ");
                    script.Append(ToLiteral(reader.IsDBNull(i) ? null : reader.GetValue(i)));
                }
                script.Append(");").Append(Environment.NewLine);
            }
        }, database);
        return script.ToString();
    }

    private static string ToLiteral(object value)
    {
        if (value == null || value is DBNull)
            return "NULL";
        if (value is bool)
            return (bool)value ? "1" : "0";
        if (value is byte[])
            return "0x" + BitConverter.ToString((byte[])value).Replace("-", string.Empty);
        if (value is DateTime)
            return "'" + ((DateTime)value).ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture) + "'";
        if (value is string || value is char || value is Guid)
            return "N'" + Convert.ToString(value, CultureInfo.InvariantCulture).Replace("'", "''") + "'";
        IFormattable formattable = value as IFormattable;
        return formattable != null ? formattable.ToString(null, CultureInfo.InvariantCulture) : "N'" + value.ToString().Replace("'", "''") + "'";
    }

    /// <summary>
    /// The batches that load the script's rows into the table: the table is emptied first;
    /// with disableForeignKeys and disableTriggers its constraints and DML triggers are off
    /// while the rows go in (restoreForeignKeysAsIs: they are turned on again without checking
    /// the rows); with identityInsert (a table with an identity column) the rows go in between
    /// SET IDENTITY_INSERT ON and OFF.
    /// </summary>
    public static IList<string> GetLoadBatches(string table, string script, bool disableForeignKeys, bool disableTriggers, bool restoreForeignKeysAsIs, bool identityInsert)
    {
        string quoted = Quote(table);
        List<string> batches = new List<string>();
        if (disableForeignKeys)
            batches.Add("ALTER TABLE " + quoted + " NOCHECK CONSTRAINT ALL");
        if (disableTriggers)
            batches.Add("DISABLE TRIGGER ALL ON " + quoted);
        batches.Add("DELETE FROM " + quoted);
        if (identityInsert)
            batches.Add("SET IDENTITY_INSERT " + quoted + " ON");
        foreach (string line in (script ?? string.Empty).Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
        {
            if (line.Trim().Length > 0 && !string.Equals(line.Trim(), "GO", StringComparison.OrdinalIgnoreCase))
                batches.Add(line.Trim());
        }
        if (identityInsert)
            batches.Add("SET IDENTITY_INSERT " + quoted + " OFF");
        if (disableTriggers)
            batches.Add("ENABLE TRIGGER ALL ON " + quoted);
        if (disableForeignKeys)
            batches.Add("ALTER TABLE " + quoted + (restoreForeignKeysAsIs ? " CHECK CONSTRAINT ALL" : " WITH CHECK CHECK CONSTRAINT ALL"));
        return batches;
    }

    public static void Execute(IDataConnectionSupport connection, string database, IEnumerable<string> batches)
    {
        if (!connection.IsOpen)
            connection.Open();
        IDbConnectionExtension locked = connection.LockConnection(new LockConnectionContext().SetDatabase(database, connection));
        try
        {
            foreach (string batch in batches)
            {
                using (IDbCommand command = locked.CreateCommand())
                {
                    QueryHelper.ExecuteNonQuery(command, batch);
                }
            }
        }
        finally
        {
            connection.UnlockConnection(locked);
        }
    }
}
