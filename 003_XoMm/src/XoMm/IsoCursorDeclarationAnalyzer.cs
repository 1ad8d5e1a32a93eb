/*
 * Flags ISO-syntax cursor declarations by reporting the identifier of the enclosing cursor
 * declaration rather than the whole statement.
 */
using Antlr4.Runtime.Misc;
using Devart.SytaTor;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Parser.SqlServer;
using Devart.SytaTor.Utils;
using Devart.Shell;

namespace XoMm
{
  internal class IsoCursorDeclarationAnalyzer : CodeAnalyzerBase
  {    
    public IsoCursorDeclarationAnalyzer(IIocContainer c) : base(c)
    {
    }

    public override void EnterIsoCursorDeclaration([NotNull] SqlServerParser.IsoCursorDeclarationContext context)
    {
      base.EnterIsoCursorDeclaration(context);

      // The as cast yields null when the ISO form sits under some other rule, and then nothing is
      // reported.
      SqlServerParser.CursorDeclarationContext parent = context.Parent as SqlServerParser.CursorDeclarationContext;
      if (parent != null)
      {
        ReportContext(parent.identifier());
      }
    }
  }


}
