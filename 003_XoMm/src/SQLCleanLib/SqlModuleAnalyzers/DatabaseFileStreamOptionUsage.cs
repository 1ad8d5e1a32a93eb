/*
 * Reports database recovery options whose first token has type 1768, and filegroup updatability
 * options whose first token has type 1426 or 1422. Each option is judged only by its start token,
 * so the tokens after it have no effect on the result.
 */
using Antlr4.Runtime.Misc;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace SQLCleanLib.SqlModuleAnalyzers
{
  internal class DatabaseFileStreamOptionUsage : CodeAnalyzerBase
  {
    public DatabaseFileStreamOptionUsage(IIocContainer ioc) : base(ioc)
    { }

    public override void EnterDatabaseRecoveryOption([NotNull] SqlServerParser.DatabaseRecoveryOptionContext context)
    {
      base.EnterDatabaseRecoveryOption(context);

      if (1768 == context.Start.Type)
        AddReport(context);
    }

    public override void EnterFilegroupUpdatabilityOption([NotNull] SqlServerParser.FilegroupUpdatabilityOptionContext context)
    {
      base.EnterFilegroupUpdatabilityOption(context);

      if (1426 == context.Start.Type ||
          1422 == context.Start.Type)
        AddReport(context);
    }
  }
}
