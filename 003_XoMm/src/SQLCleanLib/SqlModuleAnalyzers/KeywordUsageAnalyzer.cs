/*
 * Reports uses of token type 365 through the shared token-usage base.
 */
using Devart.Shell;

namespace SQLCleanLib.SqlModuleAnalyzers
{
  internal class KeywordUsageAnalyzer : TokenUsageAnalyzerBase
  {
    public KeywordUsageAnalyzer(IIocContainer ioc) : base(ioc, new int[] { 365 })
    { }
  }
}
