/*
 * Reports a duplication option whose first token has type 648, but only when the option sits
 * directly inside an aggregate function call or an enclosed aggregate function list. Options under
 * any other parent rule are ignored, whatever their first token is.
 */
using Antlr4.Runtime.Misc;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace SQLCleanLib.SqlModuleAnalyzers
{
  internal class AggregateDuplicationOptionAnalyzer : CodeAnalyzerBase
  {
    public AggregateDuplicationOptionAnalyzer(IIocContainer ioc) : base(ioc)
    { }

    public override void EnterDuplicationOption([NotNull] SqlServerParser.DuplicationOptionContext context)
    {
      base.EnterDuplicationOption(context);

      if (context.Parent.RuleIndex == SqlServerParser.RULE_enclosedAggregateFunctionList || context.Parent.RuleIndex == SqlServerParser.RULE_aggregateFunctionCall)
      {
        if (648 == context.Start.Type)
          AddReport(context);
      }
    }
  }
}
