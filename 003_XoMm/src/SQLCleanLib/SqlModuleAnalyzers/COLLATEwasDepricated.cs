/*
 * Reports DBCC statements whose first token has type 868 or 720, using the shared DBCC token base.
 */
using Devart.Shell;

namespace SQLCleanLib.SqlModuleAnalyzers
{
  internal class COLLATEwasDepricated : DbccStatementTokenAnalyzerBase
  {
    public COLLATEwasDepricated(IIocContainer ioc) : base(ioc,
      new int[]
      {
        868,
        720
      })
    { }
  }
}
