/*
 * Reports the first token of a limited table hint when that token has type 801. Hints that start
 * with any other token are left alone.
 */
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace SQLCleanLib.SqlModuleAnalyzers
{
  internal class TableHintsRequireWithKeywordAnalyzer : CodeAnalyzerBase
  {
    public TableHintsRequireWithKeywordAnalyzer(IIocContainer ioc) : base(ioc)
    { }

    public override void EnterTableHintLimited(SqlServerParser.TableHintLimitedContext context)
    {
      base.EnterTableHintLimited(context);

      if (context.Start.Type == 801)
        AddReport(context.Start);
    }
  }
}
