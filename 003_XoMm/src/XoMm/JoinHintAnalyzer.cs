/*
 * Reports each join hint by its first token only, so the marked span is just the start of the
 * hint.
 */
using Antlr4.Runtime.Misc;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace XoMm
{
  internal class JoinHintAnalyzer : CodeAnalyzerBase
  {
    public JoinHintAnalyzer(IIocContainer c) : base(c)
    {
    }

    public override void EnterJoinHint(SqlServerParser.JoinHintContext c)
    {
      base.EnterJoinHint(c);
      ReportToken(c.Start);
    }
  }
}
