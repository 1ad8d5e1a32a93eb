/*
 * Reports each execute statement whose executeStatements child contains an executeCharString.
 * Other forms of execute produce no report.
 */
using Antlr4.Runtime.Misc;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace SQLCleanLib.SqlModuleAnalyzers
{
  internal class DynamicSqlExecuteAnalyzer : CodeAnalyzerBase
  {
    public DynamicSqlExecuteAnalyzer(IIocContainer ioc) : base(ioc)
    { }

    public override void EnterExecuteStatement([NotNull] SqlServerParser.ExecuteStatementContext context)
    {
      base.EnterExecuteStatement(context);

      if (context.executeStatements().executeCharString() != null)
      {
        AddReport(context);
      }
    }
  }
}
