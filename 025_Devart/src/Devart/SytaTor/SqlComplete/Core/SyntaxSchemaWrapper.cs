using System;
using System.Collections.Generic;
using Devart.SytaTor.LanguageService;

namespace Devart.SytaTor.SqlComplete.Core
{
	/// <summary>
	/// The lexer's syntax schema with a number for each keyword that completion tells apart. The
	/// lexer gives one type for every keyword; GetTokenType gives a keyword token (or a word that
	/// the server reads as a keyword in place, such as TRY, or the dot) its own number.
	/// </summary>
	internal class SyntaxSchemaWrapper
	{
		private static readonly string[] Keywords =
		{
			"begin", "end", "if", "else", "try", "catch", "case", "when", "then",
			"create", "function", "procedure", "proc", "trigger", "view", "."
		};

		private readonly Dictionary<string, int> keywordNumbers = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

		public SyntaxSchemaWrapper()
		{
			SyntaxSchema = new SqlSyntaxSchema();
			for (int i = 0; i < Keywords.Length; i++)
				keywordNumbers.Add(Keywords[i], SqlTokenType.Count + i);
		}

		public SqlSyntaxSchema SyntaxSchema { get; private set; }

		public int BeginToken { get { return GetTokenNumber("begin"); } }

		public int EndToken { get { return GetTokenNumber("end"); } }

		public int IfToken { get { return GetTokenNumber("if"); } }

		public int ElseToken { get { return GetTokenNumber("else"); } }

		public int TryToken { get { return GetTokenNumber("try"); } }

		public int CatchToken { get { return GetTokenNumber("catch"); } }

		public int CaseToken { get { return GetTokenNumber("case"); } }

		public int WhenToken { get { return GetTokenNumber("when"); } }

		public int ThenToken { get { return GetTokenNumber("then"); } }

		/// <summary>
		/// The number of a keyword; SqlTokenType.End for a word that has none.
		/// </summary>
		public int GetTokenNumber(string keyword)
		{
			int number;
			return keyword != null && keywordNumbers.TryGetValue(keyword, out number) ? number : SqlTokenType.End;
		}

		/// <summary>
		/// The keyword's own number for a keyword or plain word that has one, else the lexer's type.
		/// </summary>
		public int GetTokenType(SqlToken token)
		{
			if (token.Type == SqlTokenType.Keyword || token.Type == SqlTokenType.Identifier || token.Type == SqlTokenType.Operator)
			{
				int number = GetTokenNumber(token.Text);
				if (number != SqlTokenType.End)
					return number;
			}
			return token.Type;
		}
	}
}
