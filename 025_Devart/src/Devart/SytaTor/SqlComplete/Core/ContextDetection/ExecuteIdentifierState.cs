/*
 * Identifier tracking for EXEC statements that loosens the complex-identifier base in three
 * places. It restarts an identifier after a comma-type or command token. It also accepts such
 * tokens, and a colon before the caret, when the base would reject them. A double-colon separator
 * is reported as static member access.
 */
using System;
using Devart.SytaTor.SqlComplete.Core.ContextDetection;
using Devart.SytaTor.SqlComplete.Core.SyntaxContexts;
using Devart.SytaTor.LanguageService;
using Devart.SytaTor.LanguageService.Lexer;
using System.Drawing;
using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.ContextDetection
{
    internal class ExecuteIdentifierState : ComplexIdentifierState
    {
        private const int CommaTokenType = 28;

        public ExecuteIdentifierState(SqlSyntaxSchema syntaxSchema)
            : base(syntaxSchema)
        {
        }

        /// <summary>
        /// The base decides first. Only when the base would keep the tokens does a previous token
        /// of the CommaTokenType type or a command keyword force a reset, so each piece after such
        /// a token starts a fresh identifier.
        /// </summary>
        protected override bool ResetTokensCondition(bool isStart, IToken token)
        {
            var result = base.ResetTokensCondition(isStart, token);

            if (!result && LastToken != null)
            {
                result = LastToken.Type == CommaTokenType
                    || syntaxSchema.IsCommand(LastToken.Type);
            }

            return result;
        }

        /// <summary>
        /// A token the base rejects is still accepted when it has the CommaTokenType type or is a
        /// command, or when its text is a colon and it lies before the caret.
        /// </summary>
        protected override bool CanAddToken(IToken token, RelativePosition position)
        {
            var result = base.CanAddToken(token, position);
            if (!result)
            {
                result = token.Type == CommaTokenType
                    || syntaxSchema.IsCommand(token.Type)
                    || (token.Text == ":" && position == RelativePosition.BeforeCaret);
            }

            return result;
        }

        /// <summary>
        /// A double-colon separator yields Static access for the following name; any other
        /// separator is judged by the base.
        /// </summary>
        protected override MemberModifier MemberAccess(IToken candidateToken, RelativePosition position, Point tokenPosition)
        {
            if (syntaxSchema.IsDoubleColon(candidateToken.Type))
            {
                return MemberModifier.Static;
            }

            return base.MemberAccess(candidateToken, position, tokenPosition);
        }
    }
}
