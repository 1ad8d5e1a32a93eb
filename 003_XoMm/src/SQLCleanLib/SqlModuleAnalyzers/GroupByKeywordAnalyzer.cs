/*
 * Reports only the token itself, not the whole clause, when a group-by clause has a direct child
 * token of type 92.
 */
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace SQLCleanLib.SqlModuleAnalyzers
{
  internal class GroupByKeywordAnalyzer : CodeAnalyzerBase
  {
    public GroupByKeywordAnalyzer(IIocContainer ioc) : base(ioc)
    { }

    public override void EnterGroupByClause(SqlServerParser.GroupByClauseContext context)
    {
      base.EnterGroupByClause(context);

      var token = context.GetToken(92, 0);

      if (token != null)
        AddReport(token.Symbol);
    }
  }
}
