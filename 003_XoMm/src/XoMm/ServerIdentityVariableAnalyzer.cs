/*
 * Reports an expression atom whose server-variable text equals @@identity without regard to case.
 * With no server variable the text is null, Equals returns false and nothing is reported.
 */
using Antlr4.Runtime.Misc;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;
using System;

namespace XoMm
{
    internal class ServerIdentityVariableAnalyzer : CodeAnalyzerBase
    {
        public ServerIdentityVariableAnalyzer(IIocContainer c) : base(c) { }

        public override void EnterExpressionAtom([NotNull] SqlServerParser.ExpressionAtomContext context)
        {
            base.EnterExpressionAtom(context);

            string func = context.ServerVariable()?.GetText();
            if ("@@identity".Equals(func, StringComparison.OrdinalIgnoreCase))
                ReportContext(context);
        }
    }
}
