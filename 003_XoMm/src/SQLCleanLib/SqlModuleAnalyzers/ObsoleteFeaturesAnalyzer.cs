/*
 * Reports uses of five token types, held in one shared static set, through the token-usage base.
 */
using System.Collections.Generic;
using Devart.Shell;

namespace SQLCleanLib.SqlModuleAnalyzers
{
  internal class ObsoleteFeaturesAnalyzer : TokenUsageAnalyzerBase
  {
    private static readonly HashSet<int> TokenTypes = new HashSet<int>
    {
      350,
      168,
      169,
      1446,
      1265
    };

    public ObsoleteFeaturesAnalyzer(IIocContainer ioc) : base(ioc, TokenTypes)
    { }
  }
}
