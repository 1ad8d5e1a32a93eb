/*
 * Splits T-SQL text into tokens on demand. Each NextToken call skips line breaks, reads one token
 * at the current position and, when asked, drops runs of spaces and tabs, ending with an End
 * token. The position and the zero-based line and column are the only state, and they move
 * together in Advance. Tokens carry their start point and the point of their last character as
 * (column, line). Words are classed by three case-insensitive sets; other tokens are classed by
 * their first one or two characters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Devart.SytaTor.LanguageService
{
	/// <summary>
	/// A plain T-SQL lexer: comments, strings (N'...'), quoted identifiers ([..], ".."), variables,
	/// numbers, keywords, built-in functions, operators and runs of spaces. Line breaks are no
	/// tokens: a token on a new line starts a new line of output.
	/// </summary>
	public class SqlLexer : ISqlTokenSource
	{
		private static readonly HashSet<string> keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		{
			"ADD", "ALL", "ALTER", "AND", "ANY", "AS", "ASC", "AUTHORIZATION", "BEGIN", "BETWEEN", "BY", "CASCADE", "CASE",
			"CHECK", "CLUSTERED", "COLLATE", "COLUMN", "COMMIT", "CONSTRAINT", "CREATE", "CROSS", "CURSOR", "DATABASE",
			"DECLARE", "DEFAULT", "DELETE", "DESC", "DISTINCT", "DROP", "ELSE", "END", "EXEC", "EXECUTE", "EXISTS",
			"FOREIGN", "FOR", "FROM", "FULL", "FUNCTION", "GO", "GRANT", "GROUP", "HAVING", "IDENTITY", "IF", "IN", "INDEX",
			"INNER", "INSERT", "INTO", "IS", "JOIN", "KEY", "LEFT", "LIKE", "NONCLUSTERED", "NOT", "NULL", "OF", "ON", "OR",
			"ORDER", "OUTER", "PRIMARY", "PROCEDURE", "PROC", "REFERENCES", "RETURN", "RETURNS", "REVOKE", "RIGHT",
			"ROLLBACK", "SCHEMA", "SELECT", "SET", "TABLE", "THEN", "TOP", "TRAN", "TRANSACTION", "TRIGGER", "UNION",
			"UNIQUE", "UPDATE", "USE", "VALUES", "VIEW", "WHEN", "WHERE", "WHILE", "WITH", "ASC", "NOCHECK", "ROWGUIDCOL",
			"INT", "BIGINT", "SMALLINT", "TINYINT", "BIT", "DECIMAL", "NUMERIC", "MONEY", "FLOAT", "REAL", "DATE",
			"DATETIME", "DATETIME2", "TIME", "CHAR", "VARCHAR", "NCHAR", "NVARCHAR", "TEXT", "NTEXT", "BINARY",
			"VARBINARY", "IMAGE", "UNIQUEIDENTIFIER", "XML", "MAX", "OUTPUT", "NOCOUNT", "OFF", "TO"
		};

		private static readonly HashSet<string> aggregates = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		{
			"AVG", "COUNT", "COUNT_BIG", "MIN", "SUM", "STDEV", "STDEVP", "VAR", "VARP", "STRING_AGG", "GROUPING", "CHECKSUM_AGG"
		};

		private static readonly HashSet<string> functions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		{
			"ABS", "CAST", "CONVERT", "COALESCE", "GETDATE", "GETUTCDATE", "ISNULL", "LEN", "LOWER", "UPPER", "LTRIM", "RTRIM",
			"SUBSTRING", "REPLACE", "NEWID", "OBJECT_ID", "OBJECT_NAME", "SCHEMA_NAME", "DB_NAME", "USER_NAME", "SYSDATETIME",
			"DATEADD", "DATEDIFF", "DATEPART", "YEAR", "MONTH", "DAY", "ROUND", "CHARINDEX", "NULLIF", "IIF", "FORMAT"
		};

		private readonly string text;
		private readonly bool skipWhitespace;
		private int position;
		private int line;
		private int column;

		public SqlLexer(string text, bool skipWhitespace)
		{
			// Null text is read as empty, so the first NextToken returns false at once.
			this.text = text ?? string.Empty;
			this.skipWhitespace = skipWhitespace;
			TextSource = new TextSource(this.text);
		}

		public ITextSource TextSource { get; private set; }

		public SqlToken CurrentToken { get; private set; }

		public bool NextToken()
		{
			while (true)
			{
				SkipLineBreaks();
				if (position >= text.Length)
				{
					// At the end, an End token with empty text sits at the current point, and
					// further calls keep returning false.
					CurrentToken = new SqlToken(string.Empty, SqlTokenType.End, new Point(column, line), new Point(column, line));
					return false;
				}
				SqlToken token = ReadToken();
				// Skipped whitespace loops back, so a line break after it is skipped as well
				// before the next token.
				if (skipWhitespace && token.Type == SqlTokenType.Whitespace)
					continue;
				CurrentToken = token;
				return true;
			}
		}

		private void SkipLineBreaks()
		{
			while (position < text.Length && (text[position] == '\r' || text[position] == '\n'))
				Advance();
		}

		private void Advance()
		{
			char c = text[position++];
			if (c == '\n')
			{
				// A line feed starts a new line at column 0. A carriage return moves nothing, so
				// CR LF counts as one line break.
				line++;
				column = 0;
			}
			else if (c != '\r')
			{
				column++;
			}
		}

		private SqlToken ReadToken()
		{
			int start = position;
			var startPoint = new Point(column, line);
			Point endPoint = startPoint;
			int type;
			char c = text[position];
			// '\0' stands for no next character, so the two-character tests fail at the last
			// position.
			char next = position + 1 < text.Length ? text[position + 1] : '\0';

			if (c == ' ' || c == '\t')
			{
				type = SqlTokenType.Whitespace;
				while (position < text.Length && (text[position] == ' ' || text[position] == '\t'))
					Step(ref endPoint);
			}
			else if (c == '-' && next == '-')
			{
				type = SqlTokenType.Comment;
				// A line comment stops before the line break, which the next call then skips.
				while (position < text.Length && text[position] != '\r' && text[position] != '\n')
					Step(ref endPoint);
			}
			else if (c == '/' && next == '*')
			{
				type = SqlTokenType.Comment;
				Step(ref endPoint);
				Step(ref endPoint);
				while (position < text.Length && !(text[position] == '*' && position + 1 < text.Length && text[position + 1] == '/'))
					Step(ref endPoint);
				if (position < text.Length)
				{
					Step(ref endPoint);
					Step(ref endPoint);
				}
			}
			else if (c == '\'' || ((c == 'N' || c == 'n') && next == '\''))
			{
				type = SqlTokenType.String;
				// For N'...' the N is consumed first, so the token text keeps the prefix.
				if (c != '\'')
					Step(ref endPoint);
				ReadQuoted('\'', ref endPoint);
			}
			else if (c == '[')
			{
				type = SqlTokenType.QuotedIdentifier;
				ReadQuoted(']', ref endPoint);
			}
			else if (c == '"')
			{
				type = SqlTokenType.QuotedIdentifier;
				ReadQuoted('"', ref endPoint);
			}
			else if (c == '@')
			{
				type = SqlTokenType.Variable;
				// Only one @ is taken before the word characters: @@ROWCOUNT gives a token @
				// followed by @ROWCOUNT.
				Step(ref endPoint);
				while (position < text.Length && IsWordChar(text[position]))
					Step(ref endPoint);
			}
			else if (char.IsDigit(c))
			{
				type = SqlTokenType.Number;
				// Letters and dots continue a number, so 1.5e3 and 12abc are each one token.
				while (position < text.Length && (char.IsLetterOrDigit(text[position]) || text[position] == '.'))
					Step(ref endPoint);
			}
			else if (IsWordChar(c))
			{
				while (position < text.Length && IsWordChar(text[position]))
					Step(ref endPoint);
				string word = text.Substring(start, position - start);
				// Aggregates are checked first, then functions, then keywords, so a word held by
				// two sets gets the earlier class; a word in none is an identifier.
				if (aggregates.Contains(word))
					type = SqlTokenType.AggregateFunction;
				else if (functions.Contains(word))
					type = SqlTokenType.Function;
				else if (keywords.Contains(word))
					type = SqlTokenType.Keyword;
				else
					type = SqlTokenType.Identifier;
			}
			else
			{
				type = SqlTokenType.Operator;
				// Any other character is a one-character operator, so <= gives two tokens.
				Step(ref endPoint);
			}

			return new SqlToken(text.Substring(start, position - start), type, startPoint, endPoint);
		}

		/// <summary>
		/// Reads a quoted part up to its closing quote; a doubled closing quote stays inside.
		/// </summary>
		private void ReadQuoted(char close, ref Point endPoint)
		{
			// Steps over the opening quote. An unclosed quote runs to the end of the text, line
			// breaks included.
			Step(ref endPoint);
			while (position < text.Length)
			{
				if (text[position] == close)
				{
					// A doubled closing quote is consumed as part of the text, so 'it''s' is one
					// token.
					if (position + 1 < text.Length && text[position + 1] == close)
					{
						Step(ref endPoint);
						Step(ref endPoint);
						continue;
					}
					Step(ref endPoint);
					return;
				}
				Step(ref endPoint);
			}
		}

		private void Step(ref Point endPoint)
		{
			// The point is taken before advancing, so the end point is the last character read: AB
			// at column 0 ends at column 1.
			endPoint = new Point(column, line);
			Advance();
		}

		private static bool IsWordChar(char c)
		{
			// # and $ count as word characters, so a temporary table name such as #tmp is read as
			// one identifier.
			return char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$';
		}
	}
}
