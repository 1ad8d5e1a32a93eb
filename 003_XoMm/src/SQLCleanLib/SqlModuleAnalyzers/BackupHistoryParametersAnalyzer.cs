/*
 * Reports DBCC statements by their first token. The abstract base compares the statement's start
 * token type with an array that each subclass passes in, and the concrete analyzer here supplies
 * four token types.
 */
using Antlr4.Runtime.Misc;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;
using System.Linq;

namespace SQLCleanLib.SqlModuleAnalyzers
{
  internal class BackupHistoryParametersAnalyzer : DbccStatementTokenAnalyzerBase
  {
    public BackupHistoryParametersAnalyzer(IIocContainer ioc) : base(ioc,
      new int[]
      {
        525,
        352,
        973,
        1608
      })
    { }
  }

  internal abstract class DbccStatementTokenAnalyzerBase : CodeAnalyzerBase
  {
    private readonly int[] tokenTypes;

    protected DbccStatementTokenAnalyzerBase(IIocContainer ioc, int[] p) : base(ioc)
    {
      // The array is kept as given and must not be null, because Enumerable.Any would throw on
      // every DBCC statement.
      tokenTypes = p;
    }

    public override void EnterDbccStatements([NotNull] SqlServerParser.DbccStatementsContext context)
    {
      base.EnterDbccStatements(context);

      var tokenType = context.Start.Type;

      // This is a linear scan. With {525, 352, 973, 1608}, a statement starting with token 973 is
      // reported, and one starting with 974 is not.
      if (tokenTypes.Any(t => t == tokenType))
        AddReport(context);
    }
  }
}
