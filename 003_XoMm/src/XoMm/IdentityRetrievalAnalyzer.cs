/*
 * Reports an expression atom when it reads the @@identity server variable, compared without regard
 * to case, or when MultiPartName parses its name or call as a function named scope_identity. Only
 * the atom's own children are checked.
 */
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;
using System;

namespace XoMm
{
    /// <summary>
    /// SELECT @@identity.
    /// </summary>
    internal class IdentityRetrievalAnalyzer : CodeAnalyzerBase
    {
        public IdentityRetrievalAnalyzer(IIocContainer c) : base(c) { }

        public override void EnterExpressionAtom([NotNull] SqlServerParser.ExpressionAtomContext context)
        {
            base.EnterExpressionAtom(context);

            if (context.ServerVariable() is TerminalNodeImpl t &&
                "@@identity".Equals(t.Symbol.Text, StringComparison.OrdinalIgnoreCase))
            {
                ReportContext(context);
                // Returning here skips the function check once the atom is already reported, so
                // one atom gets at most one report.
                return;
            }

            if (context.objectNameOrFunctionCall() is SqlServerParser.ObjectNameOrFunctionCallContext c)
            {
                var m = new MultiPartName(Container, c);
                if (m.IsFunctionName && "scope_identity".Equals(m.ObjectName, StringComparison.OrdinalIgnoreCase))
                    ReportContext(context);
            }
        }
    }
}
