// Stands in for SQL Server, which cannot run here (see StandInServer).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServer.StandIn
{
	/// <summary>
	/// Reads a stand-in data file. The format (plain text, UTF-8, one "key: value" per line):
	/// <code>
	/// # comment; blank lines are skipped
	/// match: &lt;fragment of command text&gt;     starts an entry
	/// times: &lt;n&gt;                             the entry answers n times, then the next match answers
	/// message: &lt;text&gt;                        an info message sent before the answer (repeatable)
	/// columns: &lt;name&gt; &lt;type&gt; | ...          starts a result set (repeatable: one per set)
	/// row: &lt;value&gt; | &lt;value&gt; | ...           a row of the last result set
	/// count: &lt;n&gt;                             the row count a non-query gets
	/// error: &lt;number&gt; | &lt;message&gt;            raise a server error (SqlException)
	/// severity: &lt;n&gt;                          the error's class (default 16)
	/// </code>
	/// Row cells: NULL is a null; "..." is literal text ("" for a quote); otherwise the text is
	/// trimmed and \| \\ \n \r \t are escapes. A column name with spaces is written [like this];
	/// a column without a name gives the type only.
	/// </summary>
	public static class StandInDataFile
	{
		private static readonly Regex ColumnPattern = new Regex(@"^(?<name>.*?)\s*(?<type>[A-Za-z_][A-Za-z_0-9]*(\s*\([^)]*\))?)$", RegexOptions.CultureInvariant);

		/// <summary>
		/// Reads the entries of a data file in order.
		/// </summary>
		public static List<StandInEntry> Read(string path)
		{
			return Parse(File.ReadAllLines(path, Encoding.UTF8), path);
		}

		/// <summary>
		/// Reads entries from the lines of a data file; file names the file in error messages.
		/// </summary>
		public static List<StandInEntry> Parse(IList<string> lines, string file)
		{
			var entries = new List<StandInEntry>();
			StandInEntry entry = null;
			StandInResultSet resultSet = null;
			for (int i = 0; i < lines.Count; i++)
			{
				int lineNumber = i + 1;
				string line = lines[i].Trim();
				if (line.Length == 0 || line.StartsWith("#", StringComparison.Ordinal))
				{
					continue;
				}
				int colon = line.IndexOf(':');
				if (colon <= 0)
				{
					throw new StandInFormatException(file, lineNumber, "expected \"key: value\"");
				}
				string key = line.Substring(0, colon).Trim().ToLowerInvariant();
				string value = line.Substring(colon + 1).Trim();
				if (key == "match")
				{
					entry = new StandInEntry(value, lineNumber);
					entries.Add(entry);
					resultSet = null;
					continue;
				}
				if (entry == null)
				{
					throw new StandInFormatException(file, lineNumber, "\"" + key + "\" before the first \"match:\"");
				}
				try
				{
					switch (key)
					{
						case "times":
							int times = int.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture);
							if (times < 1)
							{
								throw new FormatException("times must be 1 or more");
							}
							entry.Times = times;
							break;
						case "message":
							entry.Messages.Add(Unescape(value));
							break;
						case "columns":
							resultSet = new StandInResultSet();
							foreach (string cell in Split(value, false))
							{
								resultSet.Columns.Add(ParseColumn(cell));
							}
							entry.ResultSets.Add(resultSet);
							break;
						case "row":
							if (resultSet == null)
							{
								throw new FormatException("\"row:\" before \"columns:\"");
							}
							resultSet.Rows.Add(ParseRow(value, resultSet));
							break;
						case "count":
							entry.RowCount = int.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture);
							break;
						case "error":
							int bar = value.IndexOf('|');
							if (bar < 0)
							{
								throw new FormatException("expected \"error: <number> | <message>\"");
							}
							int number = int.Parse(value.Substring(0, bar).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture);
							entry.Error = new StandInError(number, Unescape(value.Substring(bar + 1).Trim()), entry.Error?.Class ?? 16);
							break;
						case "severity":
							byte severity = byte.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture);
							if (entry.Error == null)
							{
								throw new FormatException("\"severity:\" before \"error:\"");
							}
							entry.Error.Class = severity;
							break;
						default:
							throw new FormatException("unknown key \"" + key + "\"");
					}
				}
				catch (FormatException ex)
				{
					throw new StandInFormatException(file, lineNumber, ex.Message);
				}
				catch (OverflowException ex)
				{
					throw new StandInFormatException(file, lineNumber, ex.Message);
				}
			}
			return entries;
		}

		private static StandInColumn ParseColumn(string cell)
		{
			Match m = ColumnPattern.Match(cell.Trim());
			if (!m.Success)
			{
				throw new FormatException("expected \"<name> <type>\" but found \"" + cell + "\"");
			}
			string typeName = m.Groups["type"].Value.ToLowerInvariant();
			Type type = StandInTypes.Resolve(typeName);
			if (type == null)
			{
				throw new FormatException("unknown SQL type \"" + typeName + "\"");
			}
			string name = m.Groups["name"].Value.Trim();
			if (name.Length >= 2 && name[0] == '[' && name[name.Length - 1] == ']')
			{
				name = name.Substring(1, name.Length - 2);
			}
			return new StandInColumn(name, typeName, type);
		}

		private static object[] ParseRow(string value, StandInResultSet resultSet)
		{
			List<string> cells = Split(value, true);
			if (cells.Count != resultSet.Columns.Count)
			{
				throw new FormatException(string.Format(CultureInfo.InvariantCulture, "the row has {0} values, the result set {1} columns", cells.Count, resultSet.Columns.Count));
			}
			var row = new object[cells.Count];
			for (int i = 0; i < cells.Count; i++)
			{
				row[i] = cells[i] == null ? DBNull.Value : StandInTypes.Parse(cells[i], resultSet.Columns[i].DataType);
			}
			return row;
		}

		/// <summary>
		/// Splits a line at unescaped, unquoted bars. With quotes allowed, a cell in double quotes
		/// is literal, and an unquoted NULL gives a null entry.
		/// </summary>
		private static List<string> Split(string text, bool cellsAllowed)
		{
			var cells = new List<string>();
			int i = 0;
			while (true)
			{
				while (i < text.Length && char.IsWhiteSpace(text[i]))
				{
					i++;
				}
				var cell = new StringBuilder();
				bool quoted = false;
				if (cellsAllowed && i < text.Length && text[i] == '"')
				{
					quoted = true;
					i++;
					while (true)
					{
						if (i >= text.Length)
						{
							throw new FormatException("a quoted value has no closing quote");
						}
						if (text[i] == '"')
						{
							if (i + 1 < text.Length && text[i + 1] == '"')
							{
								cell.Append('"');
								i += 2;
								continue;
							}
							i++;
							break;
						}
						cell.Append(text[i++]);
					}
					while (i < text.Length && char.IsWhiteSpace(text[i]))
					{
						i++;
					}
					if (i < text.Length && text[i] != '|')
					{
						throw new FormatException("text after a quoted value");
					}
				}
				else
				{
					while (i < text.Length && text[i] != '|')
					{
						if (text[i] == '\\' && i + 1 < text.Length)
						{
							cell.Append('\\').Append(text[i + 1]);
							i += 2;
							continue;
						}
						cell.Append(text[i++]);
					}
				}
				if (quoted)
				{
					cells.Add(cell.ToString());
				}
				else
				{
					string raw = cell.ToString().Trim();
					cells.Add(cellsAllowed && raw == "NULL" ? null : Unescape(raw));
				}
				if (i >= text.Length)
				{
					break;
				}
				i++;
			}
			return cells;
		}

		private static string Unescape(string text)
		{
			if (text.IndexOf('\\') < 0)
			{
				return text;
			}
			var sb = new StringBuilder(text.Length);
			for (int i = 0; i < text.Length; i++)
			{
				char ch = text[i];
				if (ch == '\\' && i + 1 < text.Length)
				{
					char next = text[++i];
					switch (next)
					{
						case 'n':
							sb.Append('\n');
							break;
						case 'r':
							sb.Append('\r');
							break;
						case 't':
							sb.Append('\t');
							break;
						default:
							sb.Append(next);
							break;
					}
					continue;
				}
				sb.Append(ch);
			}
			return sb.ToString();
		}
	}
}
