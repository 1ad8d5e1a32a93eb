/*
 * Every getter goes through GetValue, which finds the column by name without regard to case and
 * turns DBNull into null. The typed getters then convert with the invariant culture or fall back
 * to a default. A column that is missing from the row reads the same as a NULL.
 */
using System;
using System.Data;
using System.Globalization;

namespace Devart.SytaTor.Security.Sql
{
	/// <summary>
	/// Reads catalog view columns by name; a column the server's version does not return reads as
	/// its default.
	/// </summary>
	internal static class SqlCatalogReader
	{
		public static bool HasColumn(IDataRecord record, string name)
		{
			// This is a linear scan over the fields on every call.
			for (int i = 0; i < record.FieldCount; i++)
			{
				if (string.Equals(record.GetName(i), name, StringComparison.OrdinalIgnoreCase))
				{
					return true;
				}
			}
			return false;
		}

		public static object GetValue(IDataRecord record, string name)
		{
			if (!HasColumn(record, name))
			{
				return null;
			}
			object value = record.GetValue(record.GetOrdinal(name));
			return value == DBNull.Value ? null : value;
		}

		public static string GetString(IDataRecord record, string name)
		{
			object value = GetValue(record, name);
			if (value == null)
			{
				return null;
			}
			byte[] bytes = value as byte[];
			if (bytes != null)
			{
				// Binary data becomes "0x" followed by uppercase hex digits, so the bytes 0A and
				// FF give "0x0AFF".
				return "0x" + BitConverter.ToString(bytes).Replace("-", string.Empty);
			}
			// Trimming removes the padding of fixed-length character columns.
			return Convert.ToString(value, CultureInfo.InvariantCulture).Trim();
		}

		public static int GetInt32(IDataRecord record, string name, int defaultValue)
		{
			object value = GetValue(record, name);
			// defaultValue covers both a missing column and a NULL.
			return value == null ? defaultValue : Convert.ToInt32(value, CultureInfo.InvariantCulture);
		}

		public static bool GetBoolean(IDataRecord record, string name)
		{
			object value = GetValue(record, name);
			if (value == null)
			{
				return false;
			}
			if (value is string)
			{
				string text = ((string)value).Trim();
				// Only "1" and "true" in any case count as true, so "Y" is false. Values that are
				// not strings go through Convert.ToBoolean, where any nonzero number is true.
				return text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase);
			}
			return Convert.ToBoolean(value, CultureInfo.InvariantCulture);
		}

		public static DateTime? GetDateTime(IDataRecord record, string name)
		{
			object value = GetValue(record, name);
			return value == null ? (DateTime?)null : Convert.ToDateTime(value, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// sys.*_permissions.state: G grant, W grant with grant option, D deny.
		/// </summary>
		public static SqlPrivilegeState GetPrivilegeState(string state)
		{
			// Case and surrounding spaces are ignored, and null or unknown text gives None. For
			// example, "w " gives GrantedWithOption.
			switch ((state ?? string.Empty).Trim().ToUpperInvariant())
			{
				case "G":
				case "GRANT":
					return SqlPrivilegeState.Granted;
				case "W":
				case "GRANT_WITH_GRANT_OPTION":
					return SqlPrivilegeState.GrantedWithOption;
				case "D":
				case "DENY":
					return SqlPrivilegeState.Denied;
				default:
					return SqlPrivilegeState.None;
			}
		}
	}
}
