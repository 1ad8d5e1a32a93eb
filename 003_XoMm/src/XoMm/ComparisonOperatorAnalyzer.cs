/*
 * Reports each comparison operator whose first token has type 21, after the base handler runs;
 * operators that start with any other token type produce no report.
 */
using Antlr4.Runtime.Misc;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;
using System;

namespace XoMm
{
    internal class ComparisonOperatorAnalyzer : CodeAnalyzerBase
    {
        public ComparisonOperatorAnalyzer(IIocContainer c) : base(c) { }

        public override void EnterComparisonOperator([NotNull] SqlServerParser.ComparisonOperatorContext context)
        {
            base.EnterComparisonOperator(context);

            if (context.Start.Type == 21)
                ReportContext(context);
        }
    }
}
