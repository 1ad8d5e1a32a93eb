using Devart.Shell;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Parser.SqlServer;

namespace SQLCleanLib.SqlModuleAnalyzers
{
  /// <summary>
  /// <see cref="JoinAnalyzerBase"/> for DELETE statements.
  /// </summary>
  internal abstract class DeleteStatementAnalyzerBase : JoinAnalyzerBase
  {
    protected DeleteStatementAnalyzerBase(IIocContainer ioc) : base(ioc)
    { }

    /// <summary>
    /// <see cref="JoinAnalyzerBase.HasCrossJoin"/>: no FROM clause, or one that joins without a
    /// condition, so every row of the target may go.
    /// </summary>
    protected bool ThisCheckIsATrueDeleteStatement(SqlServerParser.FromClauseContext context)
    {
      return HasCrossJoin(context);
    }
  }
}
