/*
 * Expression context offering schema, linked server, server and system variable declarations, with
 * every variable allowed and columns filtered by where their reference declaration sits.
 */
using Devart.SytaTor.SqlComplete;
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.SqlComplete.Core.Contexts;

namespace vElf {
    internal class SchemaExpressionContext : ExpressionContext
  {
    public SchemaExpressionContext(CodeContexts d)
      : base(d)
    {
      this.AddType(DeclarationType.Schema | DeclarationType.LinkedServer | DeclarationType.Server | DeclarationType.SystemVariable);
    }

    public override bool DeclarationFilterPredicate(IDeclaration d, ISearchStrategyParameters f)
    {
      ReferenceDeclaration referenceDeclaration;
      if (d.Type != DeclarationType.Column || (referenceDeclaration = d as ReferenceDeclaration) == null && (referenceDeclaration = d.Parent as ReferenceDeclaration) == null)
        return base.DeclarationFilterPredicate(d, f);
      // Columns tied to a reference declaration, on themselves or their parent, pass only when
      // that declaration's relative position to the search location is negative.
      return referenceDeclaration.GetRelativePos(f.Location) < 0;
    }

    protected override bool IsVariableAllowed(IDeclaration d) => true;
  }
}
