/*
 * Reports each old-style TOP clause across its whole token range, from the clause's start token to
 * its stop token.
 */
using Antlr4.Runtime.Misc;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace XoMm
{
  internal class OldStyleTopAnalyzer : CodeAnalyzerBase
  {    
    public OldStyleTopAnalyzer(IIocContainer c) : base(c)
    {
    }

    public override void EnterOldStyleTopClause(SqlServerParser.OldStyleTopClauseContext c)
    {
      base.EnterOldStyleTopClause(c);
      ReportTokens(c.Start, c.Stop);
    }    
  }
}
