/*
 * Reports a delete statement at its first token when it has no where condition and the inherited
 * ThisCheckIsATrueDeleteStatement accepts its from clause. A where condition on its own is enough
 * to suppress the report.
 */
using Antlr4.Runtime.Misc;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace SQLCleanLib.SqlModuleAnalyzers
{
  internal class NakedDeleteStatementAnalyzer : DeleteStatementAnalyzerBase
  {
    public NakedDeleteStatementAnalyzer(IIocContainer ioc) : base(ioc)
    { }

    public override void EnterDeleteStatement([NotNull] SqlServerParser.DeleteStatementContext context)
    {
      base.EnterDeleteStatement(context);

      if (context.whereCondition() == null)
      {
        if (ThisCheckIsATrueDeleteStatement(context.fromClause()))
          AddReport(context.Start);
      }
    }
  }
}
