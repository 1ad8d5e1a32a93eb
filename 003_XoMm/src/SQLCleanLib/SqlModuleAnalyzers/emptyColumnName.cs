/*
 * Decides for each all-columns item whether to report it, based on its parent rule and its
 * ancestors. Items with a parent other than an output item or a select-list item are ignored.
 * Under a select-list item, the walk climbs the tree and reports at the first query item that
 * belongs to a union. An exists operation or merge statement ends the walk with no report.
 */
using Antlr4.Runtime.Misc;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace SQLCleanLib.SqlModuleAnalyzers
{
  /// <summary>
  /// Reports SELECT * items: always in an OUTPUT list, and in a select list
  /// depending on the enclosing query items.
  /// </summary>
  internal class emptyColumnName : CodeAnalyzerBase
  {
    public emptyColumnName(IIocContainer ioc) : base(ioc)
    { }

    public override void EnterAllColumnsItem([NotNull] SqlServerParser.AllColumnsItemContext context)
    {
      base.EnterAllColumnsItem(context);

      if (context.Parent.RuleIndex == SqlServerParser.RULE_outputItem)
      {
        AddReport(context);
        return;
      }

      if (context.Parent.RuleIndex == SqlServerParser.RULE_selectListItem)
        IsSelectStarChildOfQueryItemSubquery(context);
    }


    private void IsSelectStarChildOfQueryItemSubquery(SqlServerParser.AllColumnsItemContext c)
    {
      var p = c as Antlr4.Runtime.RuleContext;

      // For example, EXISTS (SELECT * FROM t) stops at the exists operation with no report. A
      // plain top-level SELECT * FROM t finds no union, exists or merge ancestor, so it reaches
      // the root and is reported.
      while ((p = p.Parent) != null)
      {
        switch (p.RuleIndex)
        {
          case SqlServerParser.RULE_queryItem:
            var parSub = p as SqlServerParser.QueryItemContext;

            // A query item belongs to a union either as a child of a union clause or as the item
            // of a query expression that has union clauses.
            if (parSub.Parent.RuleIndex != SqlServerParser.RULE_unionClause)
            {
              var unionCountIsMoreThenZero = (parSub.Parent as SqlServerParser.QueryExpressionContext)?.unionClause()?.Length > 0;

              // continue here resumes the ancestor loop, not the switch, so a query item outside a
              // union just moves the walk one level up.
              if (!unionCountIsMoreThenZero)
                continue;
            }

            AddReport(c);
            return;
          case SqlServerParser.RULE_existsOperation:
          case SqlServerParser.RULE_mergeStatement:
            return;
          default:
            continue;
        }
      }

      AddReport(c);
    }
  }
}
