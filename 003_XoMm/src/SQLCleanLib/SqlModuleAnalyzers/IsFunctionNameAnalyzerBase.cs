/*
 * Serves as a base for analyzers that report calls to one named function. For each object name or
 * function call, MultiPartName must say it is a function name with only an object-name part, and
 * that name must equal the configured one ignoring case. For example, with isnumeric, ISNUMERIC(x)
 * is reported, but a qualified dbo.isnumeric(x) fails HasOnlyObjectName.
 */
using System;
using Antlr4.Runtime.Misc;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace SQLCleanLib.SqlModuleAnalyzers
{
  internal abstract class IsFunctionNameAnalyzerBase : CodeAnalyzerBase
  {
    private readonly string functionName;

    protected IsFunctionNameAnalyzerBase(IIocContainer ioc, string functionName) : base(ioc)
    {
      this.functionName = functionName;
    }

    public override void EnterObjectNameOrFunctionCall([NotNull] SqlServerParser.ObjectNameOrFunctionCallContext context)
    {
      base.EnterObjectNameOrFunctionCall(context);

      var mnp = new MultiPartName(Container, context);

      if (mnp.IsFunctionName &&
          mnp.HasOnlyObjectName &&
          mnp.ObjectName.Equals(functionName, StringComparison.OrdinalIgnoreCase))
      {
        AddReport(context);
      }
    }
  }
}
