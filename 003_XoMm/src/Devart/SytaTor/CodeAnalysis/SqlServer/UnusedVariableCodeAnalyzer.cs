/*
 * Tracks variables and parameters declared in the current module and reports those never used.
 * Declarations and parameters fill two case-insensitive maps keyed by name, and VisitTerminal
 * removes names as their tokens appear in using positions. OnScopeChanged reports whatever is left
 * and clears both maps, so findings come out at each scope change.
 */
using System;
using System.Collections.Generic;

using Antlr4.Runtime;
using Antlr4.Runtime.Tree;
using Antlr4.Runtime.Misc;

using Devart.SytaTor.CodeAnalysis;
using Devart.SytaTor.Parser;
using Devart.SytaTor.Parser.SqlServer;

namespace Devart.SytaTor.CodeAnalysis.SqlServer {

	internal class UnusedVariableCodeAnalyzer: SqlModuleCodeAnalyzer {
		readonly Dictionary<string, ITerminalNode> declaredVariables = new Dictionary<string, ITerminalNode>(StringComparer.InvariantCultureIgnoreCase);
		/// <summary>
		/// Output parameters are kept apart because assigning to them counts as use, while plain
		/// variables stay listed until they are read.
		/// </summary>
		readonly Dictionary<string, ITerminalNode> outputParameters = new Dictionary<string, ITerminalNode>(StringComparer.InvariantCultureIgnoreCase);

		public UnusedVariableCodeAnalyzer ( Devart.Shell.IIocContainer c )
			: base( c ) {}

		public override void EnterVariableDeclaration ( [NotNull] SqlServerParser.VariableDeclarationContext context ) {
			base.EnterVariableDeclaration( context );
			if (context.regularVariable() != null) {
				// A later declaration of the same name, compared ignoring case, replaces the
				// earlier entry, so only the last declaring token is reported.
				declaredVariables[context.Start.Text] = context.UserVariable() ?? context.ServerVariable();
			}
		}

		public override void EnterVariableDeclarationBase ( [NotNull] SqlServerParser.VariableDeclarationBaseContext context ) {
			base.EnterVariableDeclarationBase( context );
			declaredVariables[context.Start.Text] = context.UserVariable() ?? context.ServerVariable();
		}

		public override void VisitTerminal ( [NotNull] ITerminalNode node ) {
			base.VisitTerminal( node );
			// Only tokens of type 5 count as references. Declaration, parameter, routine argument
			// and merge target positions change nothing.
			if (node.Symbol.Type == 5){
				switch (node.Parent.RuleContext.RuleIndex){
				case SqlServerParser.RULE_variableDeclaration:
				case SqlServerParser.RULE_variableDeclarationBase:
				case SqlServerParser.RULE_procedureParameter:
				case SqlServerParser.RULE_executeRoutineArgument:
				case SqlServerParser.RULE_mergeStatementInto:
					break;
				case SqlServerParser.RULE_selectListAssignment:
				case SqlServerParser.RULE_variableAssignment:
				case SqlServerParser.RULE_cursorStatement:
					outputParameters.Remove( node.Symbol.Text );
					break;
				default:
					declaredVariables.Remove( node.Symbol.Text );
					outputParameters.Remove( node.Symbol.Text );
					break;
				}
			}
		}

		public override void EnterProcedureParameter ( [NotNull] SqlServerParser.ProcedureParameterContext context ) {
			base.EnterProcedureParameter( context );
			// Parameters marked with an output sign go to outputParameters; the rest are handled
			// like declared variables.
			if (context.procedureParameterBody().procedureParameterOption()?.routineOutParameterSign() != null) {
				outputParameters[context.Start.Text] = context.UserVariable() ?? context.ServerVariable();
			}
			else {
				declaredVariables[context.Start.Text] = context.UserVariable() ?? context.ServerVariable();
			}
		}

		protected override void OnScopeChanged() {
			base.OnScopeChanged();
			foreach (var p in declaredVariables) {
				OnNamedTokenFound( p.Value.Symbol );
			}

			foreach (var t in outputParameters) {
				OnNamedTokenFound( t.Value.Symbol );
			}

			declaredVariables.Clear();
			outputParameters.Clear();
		}
	}
}
