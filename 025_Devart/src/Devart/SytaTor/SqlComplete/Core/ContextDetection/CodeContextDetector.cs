using System;
using System.Collections.Generic;
using Devart.SytaTor.LanguageService;

namespace Devart.SytaTor.SqlComplete.Core.ContextDetection
{
	/// <summary>
	/// Finds the place of the caret from the keyword before the name written there: FROM gives the
	/// sources of rows (DELETE ... FROM the DELETE target), JOIN the joined source, EXEC and
	/// EXECUTE a procedure, INTO an INSERT target, UPDATE its target.
	/// </summary>
	internal class CodeContextDetector
	{
		/// <summary>
		/// The place for the text up to the caret; null where no name is looked up.
		/// </summary>
		public ContextDetectionResult Detect(string textBeforeCaret)
		{
			textBeforeCaret = textBeforeCaret ?? string.Empty;
			List<SqlToken> tokens = GetTokens(textBeforeCaret);
			int[] offsets = GetOffsets(textBeforeCaret, tokens);
			int i = tokens.Count - 1;
			string prefix = string.Empty;
			int nameStart = textBeforeCaret.Length;
			// The part being written may spell a keyword so far ("Or" of Orders).
			if (i >= 0 && (IsName(tokens[i]) || tokens[i].Type == SqlTokenType.Keyword))
			{
				prefix = Unquote(tokens[i].Text);
				nameStart = offsets[i];
				i--;
			}
			var qualifier = new List<string>();
			while (i >= 1 && tokens[i].Text == "." && IsName(tokens[i - 1]))
			{
				qualifier.Insert(0, Unquote(tokens[i - 1].Text));
				if (qualifier.Count == 1 && prefix.Length == 0)
				{
					nameStart = offsets[i] + 1;
				}
				i -= 2;
			}
			while (i >= 0 && tokens[i].Type == SqlTokenType.Whitespace)
			{
				i--;
			}
			if (i < 0 || i == tokens.Count - 1)
			{
				return null;
			}
			CodeContexts? context = GetContext(tokens, i);
			return context == null ? null : new ContextDetectionResult(context.Value, qualifier, prefix, nameStart);
		}

		private static CodeContexts? GetContext(List<SqlToken> tokens, int keywordIndex)
		{
			switch (tokens[keywordIndex].Text.ToUpperInvariant())
			{
				case "FROM":
					return IsDeleteFrom(tokens, keywordIndex) ? CodeContexts.DeleteFrom : CodeContexts.SelectFrom;
				case "JOIN":
					return CodeContexts.Join;
				case "EXEC":
				case "EXECUTE":
					return CodeContexts.Procedure;
				case "INTO":
					return CodeContexts.InsertInto;
				case "UPDATE":
					return CodeContexts.Update;
				default:
					return null;
			}
		}

		/// <summary>
		/// True when FROM follows DELETE right away.
		/// </summary>
		private static bool IsDeleteFrom(List<SqlToken> tokens, int fromIndex)
		{
			for (int i = fromIndex - 1; i >= 0; i--)
			{
				if (tokens[i].Type != SqlTokenType.Whitespace)
				{
					return string.Equals(tokens[i].Text, "DELETE", StringComparison.OrdinalIgnoreCase);
				}
			}
			return false;
		}

		private static bool IsName(SqlToken token)
		{
			return token.Type == SqlTokenType.Identifier || token.Type == SqlTokenType.QuotedIdentifier
				|| token.Type == SqlTokenType.Function || token.Type == SqlTokenType.AggregateFunction;
		}

		private static string Unquote(string name)
		{
			if (name.Length >= 2 && ((name[0] == '[' && name[name.Length - 1] == ']') || (name[0] == '"' && name[name.Length - 1] == '"')))
			{
				return name.Substring(1, name.Length - 2);
			}
			return name;
		}

		/// <summary>
		/// The tokens of the text with whitespace (line breaks as whitespace too) and without
		/// comments.
		/// </summary>
		private static List<SqlToken> GetTokens(string text)
		{
			var tokens = new List<SqlToken>();
			var lexer = new SqlLexer(text, false);
			int line = 0;
			while (lexer.NextToken())
			{
				SqlToken token = lexer.CurrentToken;
				if (token.Start.Y != line && tokens.Count > 0 && tokens[tokens.Count - 1].Type != SqlTokenType.Whitespace)
				{
					tokens.Add(new SqlToken(Environment.NewLine, SqlTokenType.Whitespace, token.Start, token.Start));
				}
				line = token.End.Y;
				if (token.Type != SqlTokenType.Comment)
				{
					tokens.Add(token);
				}
			}
			if (text.Length > 0 && char.IsWhiteSpace(text[text.Length - 1]) && (tokens.Count == 0 || tokens[tokens.Count - 1].Type != SqlTokenType.Whitespace))
			{
				tokens.Add(new SqlToken(Environment.NewLine, SqlTokenType.Whitespace, new System.Drawing.Point(0, line + 1), new System.Drawing.Point(0, line + 1)));
			}
			return tokens;
		}

		/// <summary>
		/// The offset in the text of each token's start.
		/// </summary>
		private static int[] GetOffsets(string text, List<SqlToken> tokens)
		{
			var lineStarts = new List<int> { 0 };
			for (int i = 0; i < text.Length; i++)
			{
				if (text[i] == '\n')
				{
					lineStarts.Add(i + 1);
				}
			}
			var offsets = new int[tokens.Count];
			for (int i = 0; i < tokens.Count; i++)
			{
				int y = Math.Min(tokens[i].Start.Y, lineStarts.Count - 1);
				offsets[i] = lineStarts[y] + tokens[i].Start.X;
			}
			return offsets;
		}
	}
}
