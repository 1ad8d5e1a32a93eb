/*
 * Reports an in operation whose first token has type 964 and whose arguments are an enclosed
 * query. In operations with other argument forms are not reported.
 */
using Antlr4.Runtime.Misc;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace SQLCleanLib.SqlModuleAnalyzers
{
  internal class InSubqueryAnalyzer : CodeAnalyzerBase
  {
    public InSubqueryAnalyzer(IIocContainer ioc) : base(ioc)
    { }

    public override void EnterInOperation([NotNull] SqlServerParser.InOperationContext context)
    {
      base.EnterInOperation(context);

      if (context.Start.Type == 964 && context.inOperationArgs().enclosedQuery() != null)
      {
        AddReport(context);
      }
    }
  }
}
