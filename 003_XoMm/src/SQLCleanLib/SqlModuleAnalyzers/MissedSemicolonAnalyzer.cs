/*
 * Checks the statement that each if statement and each else block governs. That statement is
 * reported at its first token unless the token is one of nine listed types, the statement is a
 * transaction statement, or it is a compound block.
 */
using Antlr4.Runtime.Misc;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace SQLCleanLib.SqlModuleAnalyzers
{
  internal class MissedSemicolonAnalyzer : CodeAnalyzerBase
  {
    public MissedSemicolonAnalyzer(IIocContainer ioc) : base(ioc) { }

    public override void EnterIfStatement([NotNull] SqlServerParser.IfStatementContext context)
    {
      base.EnterIfStatement(context);

      IsProperStatement(context.conditionalStatement());
    }

    public override void EnterElseBlock([NotNull] SqlServerParser.ElseBlockContext context)
    {
      base.EnterElseBlock(context);

      IsProperStatement(context.conditionalStatement());
    }

    private void IsProperStatement(SqlServerParser.ConditionalStatementContext c)
    {
      if (!IsCorrectStatement(c) && c.programStatement().compoundBlock() == null)
        AddReport(c.Start);
    }

    private bool IsCorrectStatement(SqlServerParser.ConditionalStatementContext c)
    {
      switch (c.Start.Type)
      {
        case 258:
        case 366:
        case 657:
        case 898:
        case 951:
        case 1401:
        case 1486:
        case 1597:
        case 1757:
          return true;
      }

      // Any other start token falls back to the shape of the parse tree. A single program
      // statement that is a transaction statement is accepted, and a missing link in the chain
      // yields false.
      return c.programStatement()?.singleProgramStatement()?.transactionStatements() != null;
    }
  }
}
