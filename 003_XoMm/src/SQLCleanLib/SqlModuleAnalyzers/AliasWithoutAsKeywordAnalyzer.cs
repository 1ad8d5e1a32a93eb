/*
 * Reports a select-list item that has an alias after its expression (postAlias) but no direct
 * child token of type 187. Items without such a trailing alias are never reported.
 */
using Antlr4.Runtime.Misc;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace SQLCleanLib.SqlModuleAnalyzers
{
  internal class AliasWithoutAsKeywordAnalyzer : CodeAnalyzerBase
  {
    public AliasWithoutAsKeywordAnalyzer(IIocContainer ioc) : base(ioc)
    { }

    public override void EnterSelectListItemWithAlias([NotNull] SqlServerParser.SelectListItemWithAliasContext context)
    {
      base.EnterSelectListItemWithAlias(context);

      if (context.postAlias != null && context.GetToken(187, 0) == null)
      {
        AddReport(context);
      }
    }
  }
}
