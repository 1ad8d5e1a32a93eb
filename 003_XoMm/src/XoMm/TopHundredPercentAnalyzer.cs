/*
 * Reports TOP clauses that combine a token of type 1332 with the literal 100, in both the
 * old-style and the enclosed clause forms.
 */
using Antlr4.Runtime.Misc;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;
using System;

namespace XoMm
{
    internal class TopHundredPercentAnalyzer : CodeAnalyzerBase
    {
        public TopHundredPercentAnalyzer(IIocContainer c) : base(c) { }

        public override void EnterOldStyleTopClause([NotNull] SqlServerParser.OldStyleTopClauseContext context)
        {
            base.EnterOldStyleTopClause(context);

            // The text is compared exactly, so 100.0 or 0100 does not match; the decimal number is
            // used when present, otherwise the integer one.
            if (context.GetToken(1332, 0) is not null)
                if ((context.DecimalNumber() ?? context.IntegerDecimalNumber()).GetText() == "100") // TOP(100) PERCENT
                    ReportContext(context);
        }

        public override void EnterEnclosedTopClause([NotNull] SqlServerParser.EnclosedTopClauseContext context)
        {
            base.EnterEnclosedTopClause(context);

            // The expression must be a single token, with Start equal to Stop, of type 12 and with
            // text 100; any longer expression is skipped.
            if (context.GetToken(1332, 0) is not null)
                if (context.expressionBase() is SqlServerParser.ExpressionBaseContext t &&
                    t.Start == t.Stop && t.Start.Type == 12 && t.Start.Text == "100") // TOP((100)) PERCENT
                    ReportContext(context);
        }
    }
}
