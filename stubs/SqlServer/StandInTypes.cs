// Stands in for SQL Server, which cannot run here (see StandInServer).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace SqlServer.StandIn
{
	/// <summary>
	/// Maps the SQL type names of a data file's columns to .NET types and reads cell text as
	/// values of those types.
	/// </summary>
	public static class StandInTypes
	{
		private static readonly Dictionary<string, Type> Types = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase)
		{
			{ "bigint", typeof(long) },
			{ "int", typeof(int) },
			{ "smallint", typeof(short) },
			{ "tinyint", typeof(byte) },
			{ "bit", typeof(bool) },
			{ "decimal", typeof(decimal) },
			{ "numeric", typeof(decimal) },
			{ "money", typeof(decimal) },
			{ "smallmoney", typeof(decimal) },
			{ "float", typeof(double) },
			{ "real", typeof(float) },
			{ "char", typeof(string) },
			{ "varchar", typeof(string) },
			{ "text", typeof(string) },
			{ "nchar", typeof(string) },
			{ "nvarchar", typeof(string) },
			{ "ntext", typeof(string) },
			{ "sysname", typeof(string) },
			{ "xml", typeof(string) },
			{ "sql_variant", typeof(object) },
			{ "date", typeof(DateTime) },
			{ "datetime", typeof(DateTime) },
			{ "datetime2", typeof(DateTime) },
			{ "smalldatetime", typeof(DateTime) },
			{ "time", typeof(TimeSpan) },
			{ "datetimeoffset", typeof(DateTimeOffset) },
			{ "uniqueidentifier", typeof(Guid) },
			{ "binary", typeof(byte[]) },
			{ "varbinary", typeof(byte[]) },
			{ "image", typeof(byte[]) },
			{ "timestamp", typeof(byte[]) },
			{ "rowversion", typeof(byte[]) }
		};

		/// <summary>
		/// The .NET type of a SQL type name (a length such as "(50)" or "(max)" is ignored), or
		/// null for a name the stand-in does not know.
		/// </summary>
		public static Type Resolve(string sqlTypeName)
		{
			string name = sqlTypeName.Trim();
			int paren = name.IndexOf('(');
			if (paren >= 0)
			{
				name = name.Substring(0, paren).Trim();
			}
			return Types.TryGetValue(name, out Type type) ? type : null;
		}

		/// <summary>
		/// Reads cell text as a value of the given type (invariant culture; bit takes 1/0/true/false,
		/// binary takes 0x-prefixed hex, sql_variant keeps the text).
		/// </summary>
		public static object Parse(string text, Type type)
		{
			CultureInfo c = CultureInfo.InvariantCulture;
			if (type == typeof(string) || type == typeof(object))
			{
				return text;
			}
			if (type == typeof(bool))
			{
				switch (text.Trim().ToLowerInvariant())
				{
					case "1":
					case "true":
						return true;
					case "0":
					case "false":
						return false;
				}
				throw new FormatException("'" + text + "' is no bit value (1, 0, true, false)");
			}
			if (type == typeof(byte[]))
			{
				string hex = text.Trim();
				if (hex.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
				{
					hex = hex.Substring(2);
				}
				if (hex.Length % 2 != 0)
				{
					throw new FormatException("'" + text + "' is no binary value (0x followed by pairs of hex digits)");
				}
				byte[] bytes = new byte[hex.Length / 2];
				for (int i = 0; i < bytes.Length; i++)
				{
					bytes[i] = byte.Parse(hex.Substring(i * 2, 2), NumberStyles.HexNumber, c);
				}
				return bytes;
			}
			if (type == typeof(Guid))
			{
				return Guid.Parse(text.Trim());
			}
			if (type == typeof(DateTime))
			{
				return DateTime.Parse(text.Trim(), c, DateTimeStyles.None);
			}
			if (type == typeof(DateTimeOffset))
			{
				return DateTimeOffset.Parse(text.Trim(), c, DateTimeStyles.None);
			}
			if (type == typeof(TimeSpan))
			{
				return TimeSpan.Parse(text.Trim(), c);
			}
			return Convert.ChangeType(text.Trim(), type, c);
		}
	}
}
