/*
 * Reports a function definition whose object name, as MultiPartName resolves it from the
 * schema-qualified name, begins with fn_ in any letter case. The report covers only the name node,
 * not the whole statement.
 */
using System;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace SQLCleanLib.SqlModuleAnalyzers
{
  internal class FunctionNamePrefixAnalyzer : CodeAnalyzerBase
  {
    public FunctionNamePrefixAnalyzer(IIocContainer ioc) : base(ioc)
    { }

    public override void EnterFunctionStatement(SqlServerParser.FunctionStatementContext context)
    {
      base.EnterFunctionStatement(context);

      var name = context.nameWithSchema();
      var mnp = new MultiPartName(Container, name);

      if (mnp.ObjectName.StartsWith("fn_", StringComparison.OrdinalIgnoreCase))
      {
        AddReport(name);
      }
    }
  }
}
