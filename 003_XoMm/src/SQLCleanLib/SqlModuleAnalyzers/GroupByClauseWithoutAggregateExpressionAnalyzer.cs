/*
 * Reports a query specification that has a group-by clause but no aggregate function call anywhere
 * in its select list. Each select item is searched depth-first, and the search stops at enclosed
 * queries, so an aggregate inside a subquery does not satisfy the outer query.
 */
using System.Linq;
using Antlr4.Runtime.Misc;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace SQLCleanLib.SqlModuleAnalyzers
{
  internal class GroupByClauseWithoutAggregateExpressionAnalyzer : CodeAnalyzerBase
  {
    public GroupByClauseWithoutAggregateExpressionAnalyzer(IIocContainer ioc) : base(ioc)
    { }

    public override void EnterQuerySpecification([NotNull] SqlServerParser.QuerySpecificationContext context)
    {
      base.EnterQuerySpecification(context);

      var group = context.queryAtomOptions()?.groupByClause();

      if (group != null)
      {
        var queryItems = context.queryAtomWithInto()?.queryAtom()?.selectList()?.selectListItem();
        // A query with no reachable select list along this chain is skipped, not reported.
        if (queryItems == null)
          return;

        foreach (var item in queryItems)
        {
          // The first item that contains an aggregate ends the check with no report, so the
          // remaining items are not searched.
          if (AggregateVisitor(item))
            return;
        }

        AddReport(context);
      }
    }

    private bool AggregateVisitor(Antlr4.Runtime.ParserRuleContext c)
    {
      if (c == null)
        return false;

      switch (c.RuleIndex)
      {
        case SqlServerParser.RULE_aggregateFunctionCall: return true;
        case SqlServerParser.RULE_enclosedQuery: return false;

        default:
          // Terminal children cast to null and count as false, so only rule nodes are searched
          // further.
          if (c.children != null && c.children.Any(ChildIsAggregate))
            return true;
          break;
      }

      return false;
    }

    private bool ChildIsAggregate(Antlr4.Runtime.Tree.IParseTree c)
    {
      return AggregateVisitor(c as Antlr4.Runtime.ParserRuleContext);
    }
  }
}
