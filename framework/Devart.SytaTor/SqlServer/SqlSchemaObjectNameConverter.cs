/*
 * Quotes, splits, unquotes and compares SQL Server identifiers and string literals. Validate
 * decides per name whether brackets are needed, from the options: forced quoting, characters other
 * than letters, digits and underscore, reserved words, or brackets in the name. It is the common
 * path behind the Build overloads when no quote kind is given, while QuoteKind.Brackets bypasses
 * it and always quotes. Split and ClearQuotes undo the quoting that Quote and Build produce,
 * reading a doubled closing character as one literal character. The class keeps no state besides
 * the static reserved word set.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Devart.SytaTor.SqlServer
{
	/// <summary>
	/// The SQL Server ISchemaObjectNameConverter: names are quoted with square brackets, a "]" in
	/// a name is doubled.
	/// </summary>
	public class SqlSchemaObjectNameConverter : ISchemaObjectNameConverter
	{
		/// <summary>
		/// Looked up without case, so "select" is quoted like "SELECT"; only a whole name matches.
		/// </summary>
		private static readonly HashSet<string> ReservedWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		{
			"ADD", "ALL", "ALTER", "AND", "ANY", "AS", "ASC", "BACKUP", "BEGIN", "BETWEEN", "BY",
			"CASE", "CHECK", "COLUMN", "CONSTRAINT", "CREATE", "CROSS", "CURRENT", "DATABASE",
			"DEFAULT", "DELETE", "DESC", "DISTINCT", "DROP", "ELSE", "END", "EXEC", "EXECUTE",
			"EXISTS", "FOREIGN", "FROM", "FULL", "FUNCTION", "GO", "GRANT", "GROUP", "HAVING", "IN",
			"INDEX", "INNER", "INSERT", "INTO", "IS", "JOIN", "KEY", "LEFT", "LIKE", "NOT", "NULL",
			"OF", "ON", "OR", "ORDER", "OUTER", "PRIMARY", "PROCEDURE", "REFERENCES", "RIGHT",
			"SCHEMA", "SELECT", "SET", "TABLE", "THEN", "TO", "TOP", "TRIGGER", "UNION", "UNIQUE",
			"UPDATE", "USE", "USER", "VALUES", "VIEW", "WHEN", "WHERE", "WITH"
		};

		public string Validate(string name, ValidateOptions options, IServerInformation serverInformation = null)
		{
			if (name == null)
			{
				return null;
			}
			// The steps run in this order: trim, collapse whitespace, cut to 128 characters, then
			// decide on quoting. The cut therefore applies to the unquoted name, and a quoted
			// result can be longer than 128.
			if ((options & ValidateOptions.TrimEdge) != 0)
			{
				name = name.Trim();
			}
			if ((options & ValidateOptions.TrimRepeatingCharacters) != 0)
			{
				// Any run of two or more whitespace characters, tabs and line breaks included,
				// becomes one space: "Order   Details" gives "Order Details".
				name = System.Text.RegularExpressions.Regex.Replace(name, @"\s{2,}", " ");
			}
			if ((options & ValidateOptions.ValidateNameLength) != 0 && name.Length > 128)
			{
				name = name.Substring(0, 128);
			}
			// An empty name is returned as is, never as [].
			if (name.Length == 0)
			{
				return name;
			}
			if ((options & (ValidateOptions.ValidateQuotations | ValidateOptions.ValidateQualifiers)) != 0)
			{
				// Asking for quotation or qualifier checks turns on both the character check and
				// the reserved word check below.
				options |= ValidateOptions.ValidateOnlyAlphabetAndNumeric | ValidateOptions.ValidateReservedDbObjects;
			}
			// E.g. with the character and reserved word checks on, Orders stays Orders, while
			// "Order Details" gives [Order Details], 2020Sales gives [2020Sales] and order gives
			// [order].
			bool quote = (options & (ValidateOptions.Quoted | ValidateOptions.WithBrackets)) != 0
				|| (options & ValidateOptions.ValidateOnlyAlphabetAndNumeric) != 0 && !IsPlain(name)
				|| (options & (ValidateOptions.ValidateReservedDbObjects | ValidateOptions.CheckForReserved)) != 0 && ReservedWords.Contains(name)
				|| (options & ValidateOptions.CheckSquareBraces) != 0 && name.IndexOfAny(new[] { '[', ']' }) >= 0;
			return quote ? Quote(name) : name;
		}

		public string Build(SchemaObjectNameFormat format, ValidateOptions options, QuoteKind quoteKind, params string[] parts)
		{
			// Null and empty parts are dropped, so ("", "dbo", "T") builds the same as ("dbo",
			// "T").
			string[] given = parts.Where(p => !string.IsNullOrEmpty(p)).ToArray();
			if (format == SchemaObjectNameFormat.Name && given.Length > 0)
			{
				// The Name format keeps only the last given part, so ("dbo", "T") yields only the
				// T part.
				given = new[] { given[given.Length - 1] };
			}
			return string.Join(".", given.Select(p =>
			{
				switch (quoteKind)
				{
					case QuoteKind.Brackets:
						// Always bracketed, whatever the options say: ("dbo", "a]b") gives
						// [dbo].[a]]b].
						return Quote(p);
					case QuoteKind.DoubleQuotes:
						return "\"" + p.Replace("\"", "\"\"") + "\"";
					default:
						// The options count only here, not with Brackets or DoubleQuotes, and the
						// character and reserved word checks are added to them: ("dbo", "Order")
						// gives dbo.[Order].
						return Validate(p, options | ValidateOptions.ValidateOnlyAlphabetAndNumeric | ValidateOptions.ValidateReservedDbObjects, null);
				}
			}));
		}

		/// <summary>
		/// SchemaAndName takes the last two parts and puts each in brackets; the other formats as
		/// Build(format, options, quoteKind, parts) with no options and no quote kind.
		/// </summary>
		public string Build(SchemaObjectNameFormat format, params string[] parts)
		{
			if (format == SchemaObjectNameFormat.ValidateAndTrim)
			{
				// ValidateAndTrim trims each part and brackets it only where needed, because the
				// quotation check turns on the character and reserved word checks.
				return Build(SchemaObjectNameFormat.Qualified, ValidateOptions.TrimEdge | ValidateOptions.ValidateQuotations, QuoteKind.None, parts);
			}
			if (format == SchemaObjectNameFormat.SchemaAndName)
			{
				string[] given = parts.Where(p => !string.IsNullOrEmpty(p)).ToArray();
				// Keeps at most the last two nonempty parts: ("srv", "db", "dbo", "T") gives
				// [dbo].[T].
				return Build(SchemaObjectNameFormat.Qualified, ValidateOptions.None, QuoteKind.Brackets, given.Skip(Math.Max(0, given.Length - 2)).ToArray());
			}
			return Build(format, ValidateOptions.None, QuoteKind.None, parts);
		}

		public string Build(params string[] parts)
		{
			// Same as Build with QuoteKind.None and no extra options: each nonempty part is
			// bracketed only when it is not plain or is a reserved word.
			return string.Join(".", parts.Where(p => !string.IsNullOrEmpty(p)).Select(p => Validate(p, ValidateOptions.ValidateOnlyAlphabetAndNumeric | ValidateOptions.ValidateReservedDbObjects, null)));
		}

		public string Validate(string name, IServerInformation serverInformation)
		{
			return Validate(name, ValidateOptions.ValidateOnlyAlphabetAndNumeric | ValidateOptions.ValidateReservedDbObjects, serverInformation);
		}

		/// <summary>
		/// N'...' with the quotes in the name doubled; null gives NULL.
		/// </summary>
		public string ValidateString(string name)
		{
			// E.g. O'Neil gives N'O''Neil'.
			return name == null ? "NULL" : "N'" + name.Replace("'", "''") + "'";
		}

		/// <summary>
		/// Names compare without regard to case, as under the default collation of a server.
		/// </summary>
		public int Compare(string name1, string name2)
		{
			return string.Compare(name1, name2, StringComparison.OrdinalIgnoreCase);
		}

		public string[] Split(string name, bool unquote, bool trim)
		{
			var parts = new List<string>();
			if (string.IsNullOrEmpty(name))
			{
				return parts.ToArray();
			}
			var part = new System.Text.StringBuilder();
			// '\0' means outside any quote; otherwise this holds the character that closes the
			// current quote, ']' for '[' and '"' for '"'.
			char closing = '\0';
			for (int i = 0; i < name.Length; i++)
			{
				char c = name[i];
				if (closing != '\0')
				{
					if (c == closing)
					{
						// A doubled closing quote stands for the character itself.
						if (i + 1 < name.Length && name[i + 1] == closing)
						{
							// With unquote one character is kept, otherwise both, so the part
							// comes back as written.
							part.Append(c);
							if (!unquote)
							{
								part.Append(c);
							}
							i++;
							continue;
						}
						closing = '\0';
						if (!unquote)
						{
							part.Append(c);
						}
						continue;
					}
					part.Append(c);
					continue;
				}
				// An opening '[' or '"' is recognized only outside a quote, and a ']' outside a
				// quote is kept as an ordinary character.
				if (c == '[' || c == '"')
				{
					closing = c == '[' ? ']' : '"';
					if (!unquote)
					{
						part.Append(c);
					}
					continue;
				}
				// Only a dot outside quotes separates parts: [my.db].dbo."a""b" with unquote gives
				// my.db, dbo and a"b.
				if (c == '.')
				{
					parts.Add(trim ? part.ToString().Trim() : part.ToString());
					part.Clear();
					continue;
				}
				part.Append(c);
			}
			// The last part is always added, so "a." gives "a" and an empty part, and an unclosed
			// quote keeps the rest of the text in one part.
			parts.Add(trim ? part.ToString().Trim() : part.ToString());
			return parts.ToArray();
		}

		public string DoubleStringQuote(string text)
		{
			return text == null ? null : text.Replace("'", "''");
		}

		public string ClearStringQuotes(string text)
		{
			if (string.IsNullOrEmpty(text))
			{
				return text;
			}
			// The N or n prefix is skipped only when a quote follows it, so N'it''s' gives it's
			// and 'x' gives x.
			int start = text.Length > 1 && (text[0] == 'N' || text[0] == 'n') && text[1] == '\'' ? 1 : 0;
			// Text with fewer than two characters after the prefix, or without quotes at both
			// ends, is returned unchanged.
			if (text.Length - start >= 2 && text[start] == '\'' && text[text.Length - 1] == '\'')
			{
				return text.Substring(start + 1, text.Length - start - 2).Replace("''", "'");
			}
			return text;
		}

		public int Compare(string name1, string name2, bool ignoreCase)
		{
			return string.Compare(name1, name2, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);
		}

		public int Compare(string name1, string name2, ValidateOptions options)
		{
			return Compare(name1, name2, (options & ValidateOptions.IgnoreCase) != 0);
		}

		public string Validate(string name, bool quoted, IServerInformation serverInformation)
		{
			// quoted forces brackets; otherwise a name is bracketed only when it is not plain or
			// is reserved.
			return Validate(name, quoted ? ValidateOptions.Quoted : ValidateOptions.ValidateOnlyAlphabetAndNumeric | ValidateOptions.CheckForReserved, serverInformation);
		}

		public string ClearQuotes(string name)
		{
			if (name == null || name.Length < 2)
			{
				return name;
			}
			// Only a name bracketed at both ends is unquoted: [a]]b] gives a]b, while [ab stays as
			// it is.
			if (name[0] == '[' && name[name.Length - 1] == ']')
			{
				return name.Substring(1, name.Length - 2).Replace("]]", "]");
			}
			if (name[0] == '"' && name[name.Length - 1] == '"')
			{
				return name.Substring(1, name.Length - 2).Replace("\"\"", "\"");
			}
			return name;
		}

		private static string Quote(string name)
		{
			return "[" + name.Replace("]", "]]") + "]";
		}

		private static bool IsPlain(string name)
		{
			// char.IsLetterOrDigit accepts any Unicode letter or digit, so accented names count as
			// plain, but a leading digit does not.
			return name.Length > 0 && !char.IsDigit(name[0]) && name.All(c => char.IsLetterOrDigit(c) || c == '_');
		}
	}
}
