using Antlr4.Runtime.Misc;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace SQLCleanLib.SqlModuleAnalyzers
{
  /// <summary>
  /// Reports SELECT * items by parent rule index: always under rule 374, and under rule 275
  /// depending on the enclosing query items.
  /// </summary>
  internal class emptyColumnName : CodeAnalyzerBase
  {
    public emptyColumnName(IIocContainer ioc) : base(ioc)
    { }

    public override void EnterAllColumnsItem([NotNull] SqlServerParser.AllColumnsItemContext context)
    {
      base.EnterAllColumnsItem(context);

      // Under rule 374 the star is reported at once and no ancestor walk happens.
      if (context.Parent.RuleIndex == 374)
      {
        AddReport(context);
        return;
      }

      if (context.Parent.RuleIndex == 275)
        IsSelectStarChildOfQueryItemSubquery(context);
    }


    /// <summary>
    /// Walks up from the star: a rule 196 or 619 ancestor ends silently, a qualifying query item
    /// reports, and reaching the root reports.
    /// </summary>
    private void IsSelectStarChildOfQueryItemSubquery(SqlServerParser.AllColumnsItemContext c)
    {
      var p = c as Antlr4.Runtime.RuleContext;

      while ((p = p.parent) != null)
      {
        switch (p.RuleIndex)
        {
          case 240:
            var parSub = p as SqlServerParser.QueryItemContext;

            // A query item counts when its parent is rule 284, or a query expression with at least
            // one union clause; otherwise the walk continues upward.
            if (parSub.Parent.RuleIndex != 284)
            {
              var unionCountIsMoreThenZero = (parSub.Parent as SqlServerParser.QueryExpressionContext)?.unionClause()?.Length > 0;

              if (!unionCountIsMoreThenZero)
                continue;
            }

            AddReport(c);
            return;
          case 196:
          case 619:
            return;
          default:
            continue;
        }
      }

      AddReport(c);
    }
  }
}
