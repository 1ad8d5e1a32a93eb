/*
 * Finds select-list items that have no alias before or after the expression and are more than a
 * bare object name, then reports the item's whole token range. The item is exempt when an ancestor
 * rule is one of the listed contexts: EXISTS, IN, comparisons, operands, UNION, INSERT sources and
 * cursor declarations. The exemption comes from walking up the parent chain.
 */
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace XoMm
{
  internal class MissingColumnAliasAnalyzer : CodeAnalyzerBase
  {
    public MissingColumnAliasAnalyzer(IIocContainer c) : base(c)
    {
    }

    public override void EnterSelectListItemWithAlias(SqlServerParser.SelectListItemWithAliasContext c)
    {
      base.EnterSelectListItemWithAlias(c);
      if (c.preAlias == null && c.postAlias == null && !IsPlainObjectReference(c.expressionBase()))
      {
        Antlr4.Runtime.RuleContext ancestor = c;
        // Walks every ancestor up to the root. The first match in the switch returns before
        // anything is reported, so any enclosing listed context exempts the item however deep it
        // sits.
        while ((ancestor = ancestor.Parent) != null)
        {
          switch (ancestor.RuleIndex)
          {
            case SqlServerParser.RULE_existsOperation:
            case SqlServerParser.RULE_inOperationArgs:
            case SqlServerParser.RULE_comparisonOperation:
            case SqlServerParser.RULE_operandBase:
            case SqlServerParser.RULE_unionClause:
            case SqlServerParser.RULE_insertSource:
            case SqlServerParser.RULE_tsqlCursorDeclaration:
            case SqlServerParser.RULE_isoCursorDeclaration:
            case SqlServerParser.RULE_setCursorVariable:
              return;
          }
        }
        ReportTokens(c.Start, c.Stop);
      }
    }

    /// <summary>
    /// Returns true only for a single operand with no second operand, COLLATE, unary operator,
    /// aggregate function list or member access, whose atom is an object name. For example, a bare
    /// name such as Price passes. Price + 1 has a second operand and Price COLLATE X has a
    /// collation, so both return false.
    /// </summary>
    private bool IsPlainObjectReference(SqlServerParser.ExpressionBaseContext expression)
    {
      if (expression.secondOperandBase().Length == 0)
      {
        var shortOperand = expression.scalarShortOperand();
        if (shortOperand != null && shortOperand.collate() == null && shortOperand.unaryOperatorBase().Length == 0)
        {
          var operands = shortOperand.operandsShort();
          if (operands != null)
          {
            var operand = operands.operandBase();
            if (operand != null)
            {
              var atom = operand.expressionAtom();
              if (atom != null)
              {
                var nameOrCall = atom.objectNameOrFunctionCall();
                if (nameOrCall != null && nameOrCall.objectName() != null && nameOrCall.enclosedAggregateFunctionList() == null)
                {
                  // Even a plain object name counts as more than a reference when a member access
                  // follows it, so only its absence yields true.
                  return nameOrCall.member() == null;
                }
              }
            }
          }
        }
      }
      return false;
    }
  }
}
