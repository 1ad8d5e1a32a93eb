/*
 * Reports calls to a function named isnumeric, in any letter case, that have only an object-name
 * part.
 */
using Devart.Shell;

namespace SQLCleanLib.SqlModuleAnalyzers
{
  internal class ONLYSHOWDEVIATIONS : IsFunctionNameAnalyzerBase
  {
    public ONLYSHOWDEVIATIONS(IIocContainer ioc) : base(ioc, "isnumeric") { }
  }
}
