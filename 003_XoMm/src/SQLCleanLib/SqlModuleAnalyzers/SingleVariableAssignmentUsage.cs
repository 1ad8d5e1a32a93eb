/*
 * Reports cursor declarations and cursor-variable assignments where none of the cursor parameters
 * has a scope token (tkScope). A flagged declaration is reported at the identifier of its parent
 * cursor declaration. A flagged assignment is reported at the first token of its grandparent
 * set-variable node. When the parent shapes differ from these, nothing is reported.
 */
using Antlr4.Runtime.Misc;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;
using System.Linq;

namespace SQLCleanLib.SqlModuleAnalyzers
{
  internal class SingleVariableAssignmentUsage : CodeAnalyzerBase
  {
    public SingleVariableAssignmentUsage(IIocContainer ioc) : base(ioc)
    { }

    public override void EnterTsqlCursorDeclaration([NotNull] SqlServerParser.TsqlCursorDeclarationContext context)
    {
      base.EnterTsqlCursorDeclaration(context);

      if (IsIncorrectCursorDeclaration(context.cursorParameter()))
      {
        AddOmitDecorReport(context);
      }
    }

    public override void EnterSetCursorVariable([NotNull] SqlServerParser.SetCursorVariableContext context)
    {
      base.EnterSetCursorVariable(context);

      if (IsIncorrectCursorDeclaration(context.cursorParameter()))
      {
        AddOmitSmthReport(context);
      }
    }

    private bool IsIncorrectCursorDeclaration(SqlServerParser.CursorParameterContext[] parameters)
    {
      // An empty parameter list also counts as incorrect, because Any returns false for it.
      return parameters.Any(p => p.tkScope != null) == false;
    }

    private void AddOmitDecorReport(SqlServerParser.TsqlCursorDeclarationContext context)
    {
      var q = context.Parent as SqlServerParser.CursorDeclarationContext;

      if (q != null)
      {
        AddReport(q.identifier());
      }
    }

    private void AddOmitSmthReport(SqlServerParser.SetCursorVariableContext context)
    {
      var q = context.Parent.Parent as SqlServerParser.SetVariableContext;

      if (q != null)
      {
        AddReport(q.Start);
      }
    }
  }
}
