/*
 * Collects procedure-name tokens through the complex-identifier base and adds a completed flag
 * that ProcedureCallState reads after a token is rejected.
 */
using Devart.SytaTor.SqlComplete.Core.ContextDetection;
using Devart.SytaTor.LanguageService;
using Devart.SytaTor.LanguageService.Lexer;
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.SqlComplete.Core.SyntaxContexts;

namespace Devart.SytaTor.SqlComplete.Core.ContextDetection
{
    internal class ProcedureNameState : ComplexIdentifierStateBase
    {
        public ProcedureNameState(SqlSyntaxSchema syntaxSchema)
            : base(syntaxSchema)
        {
        }

        public bool IsNameCompleted()
        {
            return nameCompleted;
        }

        private void SetNameCompleted(bool value)
        {
            nameCompleted = value;
        }

        /// <summary>
        /// Recomputed on each check: complete when this is not a start check, the last access was
        /// Nonstatic, and tokens exist. The method returns the opposite.
        /// </summary>
        protected override bool StartCheck(bool isStart, IToken token, RelativePosition position)
        {
            SetNameCompleted(!isStart && lastMemberAccess == MemberModifier.Nonstatic && Tokens.Count > 0);
            return !IsNameCompleted();
        }

        private bool nameCompleted;
    }
}
