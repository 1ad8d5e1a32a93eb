/*
 * Reports every compute-by option across its full token span, from its first token to its last,
 * with no further condition.
 */
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace SQLCleanLib.SqlModuleAnalyzers
{
  internal class JunkInsideComputeClauseAnalyzer : CodeAnalyzerBase
  {
    public JunkInsideComputeClauseAnalyzer(IIocContainer ioc) : base(ioc)
    { }

    public override void EnterComputeByOption(SqlServerParser.ComputeByOptionContext c)
    {
      base.EnterComputeByOption(c);

      AddReport(c.Start, c.Stop);
    }
  }
}
