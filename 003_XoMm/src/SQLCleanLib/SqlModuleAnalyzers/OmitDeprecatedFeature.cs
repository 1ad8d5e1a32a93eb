/*
 * Reports calls to charindex, in any case and with only an object-name part, when an ancestor
 * marks the call as inside a qualifying statement. The ancestor walk returns true at the first
 * update, delete or merge statement. It also returns true at a select statement whose query
 * specification has a from clause.
 */
using System;
using Antlr4.Runtime.Misc;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace SQLCleanLib.SqlModuleAnalyzers
{
  internal class OmitDeprecatedFeature : CodeAnalyzerBase
  {
    public OmitDeprecatedFeature(IIocContainer ioc) : base(ioc)
    { }

    public override void EnterObjectNameOrFunctionCall([NotNull] SqlServerParser.ObjectNameOrFunctionCallContext context)
    {
      base.EnterObjectNameOrFunctionCall(context);

      var mnp = new MultiPartName(Container, context);

      if (mnp.IsFunctionName &&
          mnp.HasOnlyObjectName &&
          mnp.ObjectName.Equals("charindex", StringComparison.OrdinalIgnoreCase) &&
          IsEnsuredNumericOnlyComparison(context))
      {
        AddReport(context);
      }
    }

    private bool IsEnsuredNumericOnlyComparison(Antlr4.Runtime.ParserRuleContext c)
    {
      Antlr4.Runtime.ParserRuleContext p;

      while ((p = c.Parent as Antlr4.Runtime.ParserRuleContext) != null)
      {
        switch (p.RuleIndex)
        {
          case SqlServerParser.RULE_selectStatement:
            var s = p as SqlServerParser.SelectStatementContext;

            if (s?.queryExpression().queryItem().querySpecification()?.queryAtomOptions()?.fromClause() != null)
              return true;
            // A select without a from clause is passed over, and the climb continues to outer
            // statements.
            break;
          case SqlServerParser.RULE_dmlUpdateStatement:
          case SqlServerParser.RULE_deleteStatement:
          case SqlServerParser.RULE_mergeStatement:
            return true;
        }
        // Reaching the root with no match returns false, so a call with none of these ancestors is
        // never reported.
        c = p;
      }

      return false;
    }
  }
}
