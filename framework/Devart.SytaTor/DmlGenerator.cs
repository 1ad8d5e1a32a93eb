/*
 * Builds INSERT, UPDATE and DELETE text for SQL Server from an already quoted table name, column
 * names quoted by SchemaObject.Quote, and values turned into literals by FormatValue. Columns are
 * matched to values, and key columns to key values, by index, so each pair of lists must be of
 * equal length.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Devart.SytaTor.Compare;

namespace Devart.SytaTor
{
	/// <summary>
	/// The SQL Server DML generator: bracketed names, N'' strings, 0x binaries, ISO dates.
	/// </summary>
	public class DmlGenerator : IDmlGenerator
	{
		public Devart.Shell.IOptionGroup Options { get; set; }

		public string GetInsert(string quotedTable, IList<string> columns, object[] values)
		{
			return "INSERT INTO " + quotedTable + " (" + string.Join(", ", columns.Select(SchemaObject.Quote)) + ") VALUES (" + string.Join(", ", values.Select(FormatValue)) + ")";
		}

		public string GetUpdate(string quotedTable, IList<string> columns, object[] values, IList<string> keyColumns, object[] keyValues)
		{
			return "UPDATE " + quotedTable + " SET " + string.Join(", ", columns.Select((c, i) => SchemaObject.Quote(c) + " = " + FormatValue(values[i]))) + GetWhere(keyColumns, keyValues);
		}

		public string GetDelete(string quotedTable, IList<string> keyColumns, object[] keyValues)
		{
			return "DELETE FROM " + quotedTable + GetWhere(keyColumns, keyValues);
		}

		private static string GetWhere(IList<string> keyColumns, object[] keyValues)
		{
			// A null or DBNull key value gives IS NULL, because = NULL matches no row in SQL.
			return " WHERE " + string.Join(" AND ", keyColumns.Select((c, i) => SchemaObject.Quote(c) + (keyValues[i] == null || keyValues[i] is DBNull ? " IS NULL" : " = " + FormatValue(keyValues[i]))));
		}

		/// <summary>
		/// The value as a T-SQL literal.
		/// </summary>
		public static string FormatValue(object value)
		{
			if (value == null || value is DBNull)
			{
				return "NULL";
			}
			// Guid is tested here, before the IFormattable branch, so it is written as an N''
			// string. Embedded quotes are doubled: it's gives N'it''s'.
			if (value is string || value is char || value is Guid)
			{
				return "N'" + Convert.ToString(value, CultureInfo.InvariantCulture).Replace("'", "''") + "'";
			}
			if (value is bool)
			{
				return (bool)value ? "1" : "0";
			}
			// DateTime is checked before IFormattable, which would otherwise format it without
			// this fixed ISO pattern.
			if (value is DateTime)
			{
				return "'" + ((DateTime)value).ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture) + "'";
			}
			if (value is DateTimeOffset)
			{
				return "'" + ((DateTimeOffset)value).ToString("yyyy-MM-ddTHH:mm:ss.fffzzz", CultureInfo.InvariantCulture) + "'";
			}
			byte[] bytes = value as byte[];
			if (bytes != null)
			{
				// Each byte becomes two hex digits: bytes 0A and FF give 0x0AFF.
				StringBuilder text = new StringBuilder("0x", 2 + bytes.Length * 2);
				foreach (byte b in bytes)
				{
					text.Append(b.ToString("X2", CultureInfo.InvariantCulture));
				}
				return text.ToString();
			}
			if (value is IFormattable)
			{
				// Numbers use the invariant culture, so 1.5 is written with a dot in any locale.
				return ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture);
			}
			return "N'" + value.ToString().Replace("'", "''") + "'";
		}
	}
}
