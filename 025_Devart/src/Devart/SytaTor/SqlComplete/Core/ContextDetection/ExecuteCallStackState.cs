/*
 * Call-stack state for EXEC statements that differs from its CallStackState base only in making
 * each new stack item an ExecuteIdentifierState built on the same syntax schema.
 */
using Devart.SytaTor.LanguageService;
using Devart.SytaTor.SqlComplete.Core.SyntaxContexts;

namespace Devart.SytaTor.SqlComplete.Core.ContextDetection
{
    internal sealed class ExecuteCallStackState : CallStackState
    {
        public ExecuteCallStackState(SqlSyntaxSchema syntaxSchema)
            : base(syntaxSchema)
        {
        }

        protected override ComplexIdentifierState CreateStackItem()
        {
            return new ExecuteIdentifierState(syntaxSchema);
        }
    }
}
