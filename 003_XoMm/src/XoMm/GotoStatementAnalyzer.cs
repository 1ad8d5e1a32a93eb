/*
 * Passes every GOTO statement context the tree walk enters to ReportContext, after the base
 * listener has handled it first.
 */
using Antlr4.Runtime.Misc;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace XoMm
{
  internal class GotoStatementAnalyzer : CodeAnalyzerBase
  {
    public GotoStatementAnalyzer(IIocContainer c) : base(c)
    {
    }

    public override void EnterGotoStatement(SqlServerParser.GotoStatementContext c)
    {
      base.EnterGotoStatement(c);
      ReportContext(c);
    }
  }
}
