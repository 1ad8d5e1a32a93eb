// Stands in for SQL Server, which cannot run here (see StandInServer).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace SqlServer.StandIn
{
	/// <summary>
	/// Appends every command the stand-in receives to the log file beside the data file
	/// ("&lt;data file&gt;.log"). Each command is written as
	/// <code>
	/// -- command &lt;n&gt;
	/// &lt;command text as sent&gt;
	/// -- @&lt;name&gt; = &lt;value&gt;     (one line per parameter; NULL, text, numbers, 0x-hex for binary)
	/// GO
	/// </code>
	/// </summary>
	public static class StandInLog
	{
		/// <summary>
		/// The log file of a data file.
		/// </summary>
		public static string GetLogFile(string dataFile)
		{
			return dataFile + ".log";
		}

		internal static void Append(string logFile, int number, string commandText, IEnumerable<KeyValuePair<string, object>> parameters)
		{
			var sb = new StringBuilder();
			sb.Append("-- command ").Append(number.ToString(CultureInfo.InvariantCulture)).Append('\n');
			sb.Append(commandText ?? string.Empty).Append('\n');
			if (parameters != null)
			{
				foreach (KeyValuePair<string, object> parameter in parameters)
				{
					string name = parameter.Key ?? string.Empty;
					if (!name.StartsWith("@", StringComparison.Ordinal))
					{
						name = "@" + name;
					}
					sb.Append("-- ").Append(name).Append(" = ").Append(FormatValue(parameter.Value)).Append('\n');
				}
			}
			sb.Append("GO\n");
			File.AppendAllText(logFile, sb.ToString(), new UTF8Encoding(false));
		}

		/// <summary>
		/// Writes a parameter value the way the log shows it.
		/// </summary>
		public static string FormatValue(object value)
		{
			if (value == null || value is DBNull)
			{
				return "NULL";
			}
			if (value is byte[] bytes)
			{
				var sb = new StringBuilder("0x");
				foreach (byte b in bytes)
				{
					sb.Append(b.ToString("X2", CultureInfo.InvariantCulture));
				}
				return sb.ToString();
			}
			if (value is DateTime dateTime)
			{
				return dateTime.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
			}
			if (value is IFormattable formattable)
			{
				return formattable.ToString(null, CultureInfo.InvariantCulture);
			}
			return value.ToString().Replace("\r", "\\r").Replace("\n", "\\n");
		}
	}
}
