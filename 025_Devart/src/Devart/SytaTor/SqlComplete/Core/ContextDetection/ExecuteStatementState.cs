/*
 * Tracks a whole statement for context detection by running two trackers side by side. Every token
 * reaches the ExecuteCallStackState. The ProcedureCallState is consulted only while the statement
 * is treated as a procedure call, which is when the very first token is EXEC or EXECUTE. A byte
 * state records the mode. The mode leaves procedure-call mode for good when an opening parenthesis
 * directly follows the tracked procedure name. Callers read both trackers through GetCallStack and
 * GetProcedureCall.
 */
using System;
using System.Drawing;
using Devart.SytaTor.SqlComplete.Core.ContextDetection;
using Devart.SytaTor.LanguageService.Lexer;
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.LanguageService;
using Devart.SytaTor.SqlComplete.Core.SyntaxContexts;

namespace Devart.SytaTor.SqlComplete.Core.ContextDetection
{
    internal class ExecuteStatementState : IContextDetectorState
    {
        /// <summary>
        /// 0 until the first token arrives; 1 after a leading EXEC or EXECUTE, meaning
        /// procedure-call mode; 2 when the statement starts otherwise or a parenthesis follows the
        /// procedure name.
        /// </summary>
        private byte state;

        private readonly SqlSyntaxSchema syntaxSchema;
        private readonly ExecuteCallStackState callStack;
        private readonly ProcedureCallState procedureCall;

        public ExecuteStatementState(SqlSyntaxSchema syntaxSchema)
        {
            this.syntaxSchema = syntaxSchema;
            callStack = new ExecuteCallStackState(syntaxSchema);
            procedureCall = new ProcedureCallState(syntaxSchema);
        }

        public bool Update(IToken token, RelativePosition position, Point tokenPosition)
        {
            // Only the first token is examined here. A leading EXEC/EXECUTE is consumed by this
            // check and is fed to neither tracker.
            if (state == 0)
            {
                if (token.Type == syntaxSchema.GetTokenNumber("exec") || token.Type == syntaxSchema.GetTokenNumber("execute"))
                {
                    state = 1;
                    return true;
                }
                state = 2;
            }

            var updated = GetCallStack().Update(token, position, tokenPosition);

            // The tokens are compared by reference, since == on an interface type is reference
            // equality. A parenthesis right after the procedure name's last token switches to
            // state 2, and nothing sets state back to 1 afterwards.
            if (syntaxSchema.IsOpenParenthesis(token.Type) && GetCallStack().Peek != null
                && GetCallStack().Peek.IdentifierState.LastState.LastToken == GetProcedureCall().GetLastNameToken())
            {
                state = 2;
            }

            // In procedure-call mode the call stack has already seen the token, but the value
            // returned is the procedure tracker's.
            if (IsInProcedureCall())
            {
                updated = GetProcedureCall().Update(token, position, tokenPosition);
            }

            return updated;
        }

        /// <summary>
        /// Unlike tokens, whitespace goes to exactly one tracker, chosen by the current mode.
        /// </summary>
        public void UpdateOnWhitespace(IToken whitespace, RelativePosition position)
        {
            if (IsInProcedureCall())
            {
                GetProcedureCall().UpdateOnWhitespace(whitespace, position);
            }
            else
            {
                GetCallStack().UpdateOnWhitespace(whitespace, position);
            }
        }

        public bool IsInProcedureCall()
        {
            return state == 1;
        }

        public ExecuteCallStackState GetCallStack()
        {
            return callStack;
        }

        public ProcedureCallState GetProcedureCall()
        {
            return procedureCall;
        }
    }
}
