/*
 * Hands out a fresh token source for each text. Each source wraps a new SqlLexer and the single
 * SyntaxSchemaWrapper resolved from the container at construction. Every token the lexer yields is
 * copied with the wrapper's token type and its end moved one place to the right.
 */
using System.Drawing;
using Devart.SytaTor.LanguageService;
using Devart.Shell;

namespace Devart.SytaTor.SqlComplete.Core
{
	/// <summary>
	/// Gives the lexer's tokens with the keyword numbers of SyntaxSchemaWrapper and with the end of
	/// each token just past its last character.
	/// </summary>
	internal class TokenSourceProvider : ITokenSourceProvider
	{
		private readonly SyntaxSchemaWrapper syntaxSchema;

		public TokenSourceProvider(IIocContainer container)
		{
			syntaxSchema = container.Resolve<SyntaxSchemaWrapper>();
		}

		public ISqlTokenSource GetTokens(string text, bool skipWhitespace)
		{
			return new TokenSource(new SqlLexer(text, skipWhitespace), syntaxSchema);
		}

		private sealed class TokenSource : ISqlTokenSource
		{
			private readonly SqlLexer lexer;
			private readonly SyntaxSchemaWrapper syntaxSchema;

			public TokenSource(SqlLexer lexer, SyntaxSchemaWrapper syntaxSchema)
			{
				this.lexer = lexer;
				this.syntaxSchema = syntaxSchema;
			}

			public SqlToken CurrentToken { get; private set; }

			public ITextSource TextSource
			{
				get { return lexer.TextSource; }
			}

			public bool NextToken()
			{
				if (!lexer.NextToken())
				{
					// At the end of input the lexer's token is passed on unchanged and false is
					// returned.
					CurrentToken = lexer.CurrentToken;
					return false;
				}
				SqlToken token = lexer.CurrentToken;
				// Point plus Size(1, 0) adds 1 to the end's X only, so an end at X 7 becomes X 8.
				CurrentToken = new SqlToken(token.Text, syntaxSchema.GetTokenType(token), token.Start, token.End + new Size(1, 0));
				return true;
			}
		}
	}
}
