using Devart.Shell;
using Devart.SytaTor.Parser.SqlServer;

namespace SQLCleanLib.SqlModuleAnalyzers
{
  /// <summary>
  /// <see cref="Devart.SytaTor.CodeAnalysis.SqlServer.SqlTypeAnalyzerBase"/> under this library's
  /// names.
  /// </summary>
  internal abstract class SqlTypeAnalyzerBase : Devart.SytaTor.CodeAnalysis.SqlServer.SqlTypeAnalyzerBase
  {
    protected SqlTypeAnalyzerBase(IIocContainer ioc) : base(ioc)
    { }

    /// <summary>
    /// <see cref="Devart.SytaTor.CodeAnalysis.SqlServer.SqlTypeAnalyzerBase.IsOtherUsage"/>: the
    /// type is neither declared for a variable or parameter nor cast to, as a column type is.
    /// </summary>
    protected bool IsParentOfContextCreateTableStatement(SqlServerParser.SqlTypeContext context)
    {
      return IsOtherUsage(context);
    }

    /// <summary>
    /// The type is MONEY or SMALLMONEY.
    /// </summary>
    protected bool IsMoneyType(SqlServerParser.SqlTypeContext context)
    {
      int type = context.Start.Type;
      return type == SqlServerParser.MONEY || type == SqlServerParser.SMALLMONEY;
    }
  }
}
