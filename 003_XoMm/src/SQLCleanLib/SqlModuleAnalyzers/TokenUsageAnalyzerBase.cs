using System.Collections.Generic;
using Devart.Shell;

namespace SQLCleanLib.SqlModuleAnalyzers
{
  /// <summary>
  /// <see cref="XoMm.SetOptionAnalyzerBase"/> under this library's name: reports the SET options
  /// whose token types are given.
  /// </summary>
  internal abstract class TokenUsageAnalyzerBase : XoMm.SetOptionAnalyzerBase
  {
    protected TokenUsageAnalyzerBase(IIocContainer ioc, IEnumerable<int> tokens) : base(ioc, tokens)
    { }
  }
}
