/*
 * Reports a waitfor statement that has a time clause, but only while the inherited InsideSqlModule
 * flag is true. Waitfor statements without that clause are never reported.
 */
using Antlr4.Runtime.Misc;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace SQLCleanLib.SqlModuleAnalyzers
{
  internal class WaitForTimeInModuleAnalyzer : SqlModuleCodeAnalyzer
  {
    public WaitForTimeInModuleAnalyzer(IIocContainer ioc) : base(ioc)
    { }

    public override void EnterWaitforStatement([NotNull] SqlServerParser.WaitforStatementContext context)
    {
      base.EnterWaitforStatement(context);

      if (InsideSqlModule && context.waitForTimeClause() != null)
      {
        AddReport(context);
      }
    }
  }
}
