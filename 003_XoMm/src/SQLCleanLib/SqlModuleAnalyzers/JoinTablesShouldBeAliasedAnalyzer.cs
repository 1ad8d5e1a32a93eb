/*
 * Reports a top clause based on its nearest table-reference or merge-statement ancestor. Under a
 * merge statement it is always reported. Under a table reference it is reported when that
 * reference has a join, or when it has none but sits in a table-references list with more than one
 * reference. A top clause with neither ancestor is not reported.
 */
using Antlr4.Runtime.Misc;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;
using System.Linq;

namespace SQLCleanLib.SqlModuleAnalyzers
{
  internal class JoinTablesShouldBeAliasedAnalyzer : CodeAnalyzerBase
  {
    public JoinTablesShouldBeAliasedAnalyzer(IIocContainer ioc) : base(ioc)
    { }

    public override void EnterTopClause([NotNull] SqlServerParser.TopClauseContext context)
    {
      base.EnterTopClause(context);

      var ptcs = GetTopClauseParentStatement(context.Parent);

      if (IsTopClauseInSelectWithoutJoinTableStatement(ptcs) ||
          ptcs is SqlServerParser.MergeStatementContext)
      {
        AddReport(context);
      }
    }

    private bool IsTopClauseInSelectWithoutJoinTableStatement(Antlr4.Runtime.RuleContext c)
    {
      var tableReference = c as SqlServerParser.TableReferenceContext;

      if (tableReference != null)
      {
        if (!tableReference.joinTable().Any())
        {
          var tableReferences = c.Parent as SqlServerParser.TableReferencesContext;
          // For example, a top clause in the only reference of its list gives false here, while
          // one in the first of two comma-separated references gives true.
          return tableReferences != null && tableReferences.tableReference().Length > 1;
        }

        return true;
      }

      return false;
    }

    /// <summary>
    /// The climb starts at the clause's parent and returns the first match, so a nearer table
    /// reference wins over an outer merge statement.
    /// </summary>
    private Antlr4.Runtime.RuleContext GetTopClauseParentStatement(Antlr4.Runtime.RuleContext c)
    {
      while (c != null)
      {
        switch (c.RuleIndex)
        {
          case SqlServerParser.RULE_tableReference:
          case SqlServerParser.RULE_mergeStatement:
            return c;
        }
        c = c.Parent;
      }

      return null;
    }
  }
}
