/*
 * Reports an SQL type node only when both inherited checks, IsParentOfContextCreateTableStatement
 * and IsMoneyType, return true for it.
 */
using Antlr4.Runtime.Misc;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace SQLCleanLib.SqlModuleAnalyzers
{
  internal class MONEYSqlTypeUsage : SqlTypeAnalyzerBase
  {
    public MONEYSqlTypeUsage(IIocContainer ioc) : base(ioc)
    { }

    public override void EnterSqlType([NotNull] SqlServerParser.SqlTypeContext context)
    {
      base.EnterSqlType(context);

      if (IsParentOfContextCreateTableStatement(context) && IsMoneyType(context))
      {
        AddReport(context);
      }
    }
  }
}
