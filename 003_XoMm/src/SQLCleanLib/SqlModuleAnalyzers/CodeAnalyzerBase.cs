using Devart.Shell;

namespace SQLCleanLib.SqlModuleAnalyzers
{
  /// <summary>
  /// The base of these analyzers; it adds nothing to
  /// <see cref="Devart.SytaTor.CodeAnalysis.SqlServer.CodeAnalyzerBase"/>.
  /// </summary>
  internal class CodeAnalyzerBase : Devart.SytaTor.CodeAnalysis.SqlServer.CodeAnalyzerBase
  {
    protected CodeAnalyzerBase(IIocContainer ioc) : base(ioc)
    { }
  }
}
