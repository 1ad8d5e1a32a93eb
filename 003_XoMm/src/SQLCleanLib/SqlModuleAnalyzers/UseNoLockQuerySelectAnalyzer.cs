/*
 * Reports every nolock hint node the listener enters, with no further condition.
 */
using Antlr4.Runtime.Misc;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace SQLCleanLib.SqlModuleAnalyzers
{
  internal class UseNoLockQuerySelectAnalyzer : CodeAnalyzerBase
  {
    public UseNoLockQuerySelectAnalyzer(IIocContainer ioc) : base(ioc)
    { }

    public override void EnterNolockHint([NotNull] SqlServerParser.NolockHintContext context)
    {
      base.EnterNolockHint(context);

      AddReport(context);
    }
  }
}
