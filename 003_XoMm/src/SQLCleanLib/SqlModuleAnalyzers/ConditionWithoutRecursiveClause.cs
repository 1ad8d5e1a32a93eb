/*
 * Flags backup and restore parameters by their leading token. Backup-database, backup-device,
 * restore-labelonly, restore-log and restore-verifyonly parameters all go through one shared
 * check, which reports them when they start with token type 1137 or 1323. Backup devices get one
 * extra test on their own.
 */
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;
using Antlr4.Runtime.Misc;

namespace SQLCleanLib.SqlModuleAnalyzers
{
  internal class ConditionWithoutRecursiveClause : CodeAnalyzerBase
  {
    public ConditionWithoutRecursiveClause(IIocContainer ioc) : base(ioc)
    { }

    public override void EnterBackupDatabaseParameter([NotNull] SqlServerParser.BackupDatabaseParameterContext context)
    {
      base.EnterBackupDatabaseParameter(context);

      CheckBackupParameter(context);
    }

    public override void EnterBackupDevice([NotNull] SqlServerParser.BackupDeviceContext context)
    {
      base.EnterBackupDevice(context);

      CheckBackupParameter(context);

      // This runs after the shared check. Because 1743 differs from both 1137 and 1323, a device
      // gets at most one report from the two tests together.
      if (1743 == context.Start.Type)
        AddReport(context);
    }

    public override void EnterRestoreLabelonlyParameter([NotNull] SqlServerParser.RestoreLabelonlyParameterContext context)
    {
      base.EnterRestoreLabelonlyParameter(context);

      CheckBackupParameter(context);
    }

    public override void EnterRestoreLogParameter([NotNull] SqlServerParser.RestoreLogParameterContext context)
    {
      base.EnterRestoreLogParameter(context);

      CheckBackupParameter(context);
    }

    public override void EnterRestoreVerifyonlyParameter([NotNull] SqlServerParser.RestoreVerifyonlyParameterContext context)
    {
      base.EnterRestoreVerifyonlyParameter(context);

      CheckBackupParameter(context);
    }

    private void CheckBackupParameter(Antlr4.Runtime.ParserRuleContext c)
    {
      if (1137 == c.Start.Type || 1323 == c.Start.Type)
        AddReport(c);
    }
  }
}
