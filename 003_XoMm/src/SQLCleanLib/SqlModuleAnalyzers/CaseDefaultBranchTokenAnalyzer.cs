/*
 * Reports the default-branch expression of a case operation when that expression is exactly one
 * token of type 1243. A case without a default branch is skipped, and so is a longer default
 * expression.
 */
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace SQLCleanLib.SqlModuleAnalyzers
{
  internal class CaseDefaultBranchTokenAnalyzer : CodeAnalyzerBase
  {
    public CaseDefaultBranchTokenAnalyzer(IIocContainer ioc) : base(ioc)
    { }

    public override void EnterCaseOperation(SqlServerParser.CaseOperationContext context)
    {
      base.EnterCaseOperation(context);

      var expression = context.caseDefaultBranch()?.expressionBase();

      if (expression != null && IsSingleTokenExpression(expression))
      {
        AddReport(expression);
      }
    }

    private bool IsSingleTokenExpression(SqlServerParser.ExpressionBaseContext c)
    {
      return c.Start == c.Stop && c.Start.Type == 1243;
    }
  }
}
