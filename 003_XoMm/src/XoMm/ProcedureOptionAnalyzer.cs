/*
 * Reports each procedure option whose first token has type 1430, after the base handler runs;
 * options that start with any other token are not reported.
 */
using Antlr4.Runtime.Misc;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;
using System;

namespace XoMm
{
    internal class ProcedureOptionAnalyzer : CodeAnalyzerBase
    {
        public ProcedureOptionAnalyzer(IIocContainer c) : base(c) { }

        public override void EnterProcedureOption([NotNull] SqlServerParser.ProcedureOptionContext context)
        {
            base.EnterProcedureOption(context);

            if (context.Start.Type == 1430)
                ReportContext(context);
        }
    }
}
