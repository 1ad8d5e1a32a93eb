/*
 * Flags constant values whose first token has type 1243 when they take part in a comparison. Index
 * filter constants are judged by the first token of the enclosing IndexFilterOperation. Elsewhere
 * FindExpressionAncestor and IsComparedValue climb the tree one expression-like ancestor at a time
 * until a case decides or the root is passed.
 */
using Antlr4.Runtime.Tree;

using Devart.SytaTor.CodeAnalysis;
using Devart.SytaTor.Parser.SqlServer;

namespace Devart.SytaTor.CodeAnalysis.SqlServer {
	using Antlr4.Runtime;
	using Antlr4.Runtime.Misc;
	using Devart.Shell;

	internal class ConstantComparisonCodeAnalyzer: SqlServerCodeAnalyzer {

		public ConstantComparisonCodeAnalyzer ( IIocContainer c )
			: base( c ) {}

		public override void EnterConstantValue ( [NotNull] SqlServerParser.ConstantValueContext context ) {
			base.EnterConstantValue( context );

			if (context.Start.Type == 1243) {
				var parent = context.Parent;
				// Nested IndexFilterValue wrappers are skipped to reach the operation above them.
				while (parent is SqlServerParser.IndexFilterValueContext) {
					parent = parent.Parent;
				}

				var parentBin = parent as SqlServerParser.IndexFilterOperationContext;
				if (parentBin != null) {
					// The operation is reported unless its first token has type 998.
					if (parentBin.Start.Type != 998) {
						this.OnSqlSpaceFound( context );
					}
				}
				else if (this.IsComparedValue( this.FindExpressionAncestor( context ) )) {
					OnSqlSpaceFound( context );
				}
			}
		}

		bool IsComparedValue ( RuleContext c ) {
			switch (c) {
				case null:
					break;
				case SqlServerParser.ExpressionBaseContext bin:
					if (this.IsOperandOfComparison( bin )) {
						return true;
					}

					break;

				case SqlServerParser.ComparisonOperandContext betw:
					// A comparison operand decides true when it has two children, has a comparison
					// operation and has no IS part. Otherwise the search moves above the operand.
					if (betw.ChildCount == 2 && betw.comparisonOperation() != null && betw.comparisonOperation().specificComparisonOperation()?.isOperation() == null) {
						return true;
					}

					return this.IsComparedValue( this.FindExpressionAncestor( betw.Parent ) );


				case SqlServerParser.ComparisonExpressionContext comp:
					// A NOT operator decides true. Without one the decision passes upward.
					return comp.notOperator().Length != 0 || this.IsComparedValue( this.FindExpressionAncestor( comp.Parent ) );

				case SqlServerParser.ExpressionContext unary:
					if (unary.binaryOperationLogical().Length != 0) {
						return true;
					}

					// A single expression in parentheses passes the check on to the next
					// expression ancestor.
					if (unary.Parent.RuleIndex == SqlServerParser.RULE_enclosedExpression) {
						return this.IsComparedValue( this.FindExpressionAncestor( unary.Parent ) );
					}

					break;
			}

			return false;
		}

		/// <summary>
		/// A second operand makes this true at once. A lone operand is also true under an
		/// assignment that carries a binary operator, or inside BETWEEN, LIKE or IN arguments. Only
		/// an enclosed operand part defers to its ancestors, and anything else is false.
		/// </summary>
		bool IsOperandOfComparison ( SqlServerParser.ExpressionBaseContext c ) {
			if (c.secondOperandBase().Length == 0) {
				SqlServerParser.ExpressionAssignmentContext parent = c.Parent as SqlServerParser.ExpressionAssignmentContext;
				if (parent == null || parent.assignmentOperator().binaryOperatorBase() == null) {
					SqlServerParser.VariableAssignmentContext assign = c.Parent?.Parent as SqlServerParser.VariableAssignmentContext;
					if (assign == null || assign.binaryOperatorBase() == null && assign.assignmentOperator()?.binaryOperatorBase() == null) {
						if (!(c.Parent is SqlServerParser.BetweenOperationContext) && !(c.Parent is SqlServerParser.LikeOperationContext)) {
							if (!(c.Parent?.Parent is SqlServerParser.InOperationArgsContext)) {
								SqlServerParser.EnclosedOperandBasePartContext bin = c.Parent as SqlServerParser.EnclosedOperandBasePartContext;
								return bin != null && this.IsComparedValue( this.FindExpressionAncestor( bin ) );
							}
						}
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Starts at the given node itself and climbs parents, returning the first node whose rule
		/// is one of the four expression kinds, or null once past the root.
		/// </summary>
		RuleContext FindExpressionAncestor ( RuleContext c ) {
			for (; c != null; c = c.Parent) {
				switch (c.RuleIndex) {
					case SqlServerParser.RULE_expressionBase:
					case SqlServerParser.RULE_comparisonOperand:
					case SqlServerParser.RULE_comparisonExpression:
					case SqlServerParser.RULE_expression:
						return c;
				}
			}

			return null;
		}
	}
}
