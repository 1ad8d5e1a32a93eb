/*
 * Reports the first unnamed argument of each routine argument list. The field is reset when a list
 * is entered, set by the first argument that lacks a UserVariable child, and reported when the
 * list is exited, so each list gets at most one report.
 */
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace XoMm
{
    /// <summary>
    /// ALL arguments named.
    /// </summary>
    internal class UnnamedRoutineArgumentAnalyzer : CodeAnalyzerBase
    {
        public UnnamedRoutineArgumentAnalyzer(IIocContainer c) : base(c) { }

        ParserRuleContext firstUnnamedArgument;
        public override void EnterExecuteRoutineArguments([NotNull] SqlServerParser.ExecuteRoutineArgumentsContext context)
        {
            base.EnterExecuteRoutineArguments(context);
            firstUnnamedArgument = null;
        }

        public override void ExitExecuteRoutineArguments([NotNull] SqlServerParser.ExecuteRoutineArgumentsContext context)
        {
            if (firstUnnamedArgument is not null)
                ReportContext(firstUnnamedArgument);

            base.ExitExecuteRoutineArguments(context);
        }

        public override void EnterExecuteRoutineArgument([NotNull] SqlServerParser.ExecuteRoutineArgumentContext context)
        {
            base.EnterExecuteRoutineArgument(context);

            // Once an argument is stored, later unnamed arguments are ignored, so the report
            // always marks the first one.
            if (firstUnnamedArgument is null && context.UserVariable() is null)
                firstUnnamedArgument = context;
        }
    }
}
