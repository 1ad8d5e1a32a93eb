/*
 * Holds several independent SQL Server analyzers, each overriding parse tree Enter callbacks and
 * reporting the offending node or tokens through its base class. They flag column references with
 * a schema part, string types declared with length 1 or 2, TOP without ORDER BY, a positional
 * routine argument after a named one, UPDATE without WHERE, trigger or procedure bodies that reach
 * DML or a standalone SELECT before SET NOCOUNT ON, and creation of temporary tables. Each
 * override calls its base method first, except the trigger and procedure hooks of the NOCOUNT
 * analyzer, which push or pop state before that call. Only that analyzer keeps state between
 * callbacks.
 */
using System.Collections.Generic;
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;

namespace XoMm
{
	using Devart.SytaTor.CodeAnalysis.SqlServer;
	using Devart.SytaTor.Parser.SqlServer;
	using Devart.Shell;

	internal class ColumnNameWithSchemaAnalyzer : CodeAnalyzerBase
	{
		public ColumnNameWithSchemaAnalyzer(IIocContainer c) : base(c)
		{
		}
		public override void EnterObjectNameOrFunctionCall([NotNull] SqlServerParser.ObjectNameOrFunctionCallContext context)
		{
			base.EnterObjectNameOrFunctionCall(context);
			var multiPartName = new MultiPartName(this.Container, context);
			// A report needs both conditions: MultiPartName must resolve the reference as a column
			// and must also find a schema part. Either condition alone is not enough.
			if (multiPartName.IsColumnName && multiPartName.SchemaName != null)
			{
				this.ReportContext(context);
			}
		}
	}

	internal class ShortStringTypeLengthAnalyzer : CodeAnalyzerBase
	{
		public ShortStringTypeLengthAnalyzer(IIocContainer c) : base(c)
		{
		}
		public override void EnterRegularVariable([NotNull] SqlServerParser.RegularVariableContext context)
		{
			base.EnterRegularVariable(context);
			// Variables and procedure parameters feed the same check. The null-conditional chain
			// turns a missing type node into null, which CheckStringType ignores.
			this.CheckStringType(context.variableType()?.sqlType());
		}
		public override void EnterProcedureParameter([NotNull] SqlServerParser.ProcedureParameterContext context)
		{
			base.EnterProcedureParameter(context);
			this.CheckStringType(context.procedureParameterBody()?.routineParameterType()?.sqlType());
		}

		private void CheckStringType(SqlServerParser.SqlTypeContext c)
		{
			// The chain reaches the length number only through the approximate string type names
			// rule. Any missing node along the way yields null and nothing is reported, so a
			// string type without a length is never flagged.
			var approximateStringTypeParameterNumberNode = c?.stringSqlTypes()?.approximateStringTypeNames()?.approximateStringTypeParameter()?.unsignedNumber()?.decimalNumber();
			if (approximateStringTypeParameterNumberNode != null)
			{
				var approximateStringTypeParameter = approximateStringTypeParameterNumberNode.children[0].GetText();
				// The length is compared as text taken from the number node's first child. A
				// declared length of 2 is reported and 20 is not, and a length spelled any other
				// way, such as 01, is not reported.
				if ("1" == approximateStringTypeParameter || "2" == approximateStringTypeParameter)
				{
					this.ReportContext(c);
				}
			}
		}
	}
	
	internal class TopWithoutOrderByAnalyzer : CodeAnalyzerBase
	{
		public TopWithoutOrderByAnalyzer(IIocContainer c) : base(c)
		{
		}
		public override void EnterQuerySpecificationBase([NotNull] SqlServerParser.QuerySpecificationBaseContext context)
		{
			base.EnterQuerySpecificationBase(context);
			// For the base query form, TOP is reported only when the query options have no ORDER
			// BY, and the whole query is the reported node.
			if (context.queryAtom().topClause() != null && context.queryAtomOptions().orderByClause() == null)
			{
				this.ReportContext(context);
			}
		}
		public override void EnterQuerySpecification([NotNull] SqlServerParser.QuerySpecificationContext context)
		{
			base.EnterQuerySpecification(context);
			ParserRuleContext parserRuleContext = context.queryAtomWithInto().queryAtom().topClause();
			// Here the TOP clause itself is reported. That happens when no ORDER BY is present,
			// and also, even with ORDER BY, when the query's parent is a query item whose own
			// parent is a union clause.
			if (parserRuleContext != null && (context.queryAtomOptions()?.orderByClause() == null || context.Parent is SqlServerParser.QueryItemContext queryItemContext && queryItemContext.Parent is SqlServerParser.UnionClauseContext))
			{
				this.ReportContext(parserRuleContext);
			}
		}
	}
	internal class PositionalArgumentAfterNamedAnalyzer : CodeAnalyzerBase
	{
		public PositionalArgumentAfterNamedAnalyzer(IIocContainer c) : base(c)
		{
		}
		public override void EnterExecuteRoutineArguments([NotNull] SqlServerParser.ExecuteRoutineArgumentsContext context)
		{
			base.EnterExecuteRoutineArguments(context);
			// Set by the first argument that has a UserVariable. With three arguments where only
			// the second has one, the third is reported, and the break limits each argument list
			// to a single report.
			bool userVariableWasFound = false;
			foreach (SqlServerParser.ExecuteRoutineArgumentContext executeRoutineArgumentContext in context.executeRoutineArgument())
			{
				if (executeRoutineArgumentContext.UserVariable() != null)
				{
					userVariableWasFound = true;
				}
				else if (userVariableWasFound)
				{
					this.ReportContext(executeRoutineArgumentContext);
					break;
				}
			}
		}
	}
	internal class UpdateWithoutWhereAnalyzer : JoinAnalyzerBase
	{
		public UpdateWithoutWhereAnalyzer(IIocContainer c) : base(c)
		{
		}
		public override void EnterDmlUpdateStatement([NotNull] SqlServerParser.DmlUpdateStatementContext context)
		{
			base.EnterDmlUpdateStatement(context);
			// A report needs both a missing WHERE and a FROM clause that HasCrossJoin accepts. The
			// statement's start token is what gets passed to ReportToken.
			if (context.whereCondition() == null && this.HasCrossJoin(context.fromClause()))
			{
				this.ReportToken(context.Start);
			}
		}
	}
	internal class MissingSetNoCountOnAnalyzer : CodeAnalyzerBase
	{
		/// <summary>
		/// Inactive means nothing is being checked, either outside any body or after a report.
		/// NoCountOff is the state every new body starts in. NoCountOn lets DML pass without a
		/// report.
		/// </summary>
		private enum NoCountState
		{
			Inactive = 0,
			NoCountOff = 1,
			NoCountOn = 2
		}

		/// <summary>
		/// Holds one entry per enclosing trigger or procedure, with the innermost body on top. A
		/// nested body gets its own entry, and the outer state is visible again once the nested
		/// body is popped.
		/// </summary>
		private readonly Stack<MissingSetNoCountOnAnalyzer.NoCountState> states = new Stack<MissingSetNoCountOnAnalyzer.NoCountState>(2);
		private MissingSetNoCountOnAnalyzer.NoCountState GetCurrentState()
		{
			if (this.states.Count <= 0)
			{
				return MissingSetNoCountOnAnalyzer.NoCountState.Inactive;
			}
			return this.states.Peek();
		}
		/// <summary>
		/// Replaces only the top entry. With an empty stack it does nothing, so statements outside
		/// any body cannot change the state.
		/// </summary>
		private void SetCurrentState(MissingSetNoCountOnAnalyzer.NoCountState c)
		{
			if (this.states.Count > 0)
			{
				this.states.Pop();
				this.states.Push(c);
			}
		}
		private void PushState()
		{
			this.states.Push(MissingSetNoCountOnAnalyzer.NoCountState.NoCountOff);
		}
		private void PopState()
		{
			if (this.states.Count > 0)
			{
				this.states.Pop();
			}
		}

		public MissingSetNoCountOnAnalyzer(IIocContainer c) : base(c)
		{
		}

		public override void EnterTriggerStatement(SqlServerParser.TriggerStatementContext c)
		{
			this.PushState();
			base.EnterTriggerStatement(c);
		}

		public override void ExitTriggerStatement(SqlServerParser.TriggerStatementContext c)
		{
			this.PopState();
			base.ExitTriggerStatement(c);
		}
		public override void EnterProcedureStatement(SqlServerParser.ProcedureStatementContext c)
		{
			this.PushState();
			base.EnterProcedureStatement(c);
		}
		public override void ExitProcedureStatement(SqlServerParser.ProcedureStatementContext c)
		{
			this.PopState();
			base.ExitProcedureStatement(c);
		}

		public override void EnterSetParameter(SqlServerParser.SetParameterContext c)
		{
			base.EnterSetParameter(c);
			MissingSetNoCountOnAnalyzer.NoCountState state = this.GetCurrentState();
			// SET options count only inside a body still being checked; once the body is Inactive,
			// later SET statements are ignored.
			if (state == MissingSetNoCountOnAnalyzer.NoCountState.NoCountOff || state == MissingSetNoCountOnAnalyzer.NoCountState.NoCountOn)
			{
				// Token type 1211 and a switch state must both be present before the switch is
				// examined.
				ITerminalNode childContext2 = c.GetToken(1211, 0);
				SqlServerParser.SwitchStateContext switchStateContext = c.switchState();
				if (childContext2 != null && switchStateContext != null)
				{
					// A switch whose first token has type 1261 turns NoCountOn back to NoCountOff,
					// and type 1269 turns NoCountOff into NoCountOn; any other combination leaves
					// the state unchanged.
					if (state == MissingSetNoCountOnAnalyzer.NoCountState.NoCountOn && switchStateContext.Start.Type == 1261)
					{
						this.SetCurrentState(MissingSetNoCountOnAnalyzer.NoCountState.NoCountOff);
						return;
					}
					if (state == MissingSetNoCountOnAnalyzer.NoCountState.NoCountOff && switchStateContext.Start.Type == 1269)
					{
						this.SetCurrentState(MissingSetNoCountOnAnalyzer.NoCountState.NoCountOn);
					}
				}
			}
		}

		public override void EnterDmlStatements(SqlServerParser.DmlStatementsContext c)
		{
			base.EnterDmlStatements(c);
			// The first DML statement met while the body is NoCountOff is reported, and moving to
			// Inactive keeps it to at most one report per body.
			if (this.GetCurrentState() == MissingSetNoCountOnAnalyzer.NoCountState.NoCountOff)
			{
				this.SetCurrentState(MissingSetNoCountOnAnalyzer.NoCountState.Inactive);
				this.ReportTokens(c.Start, c.Stop);
			}
		}
		public override void EnterSelectStatement(SqlServerParser.SelectStatementContext c)
		{
			base.EnterSelectStatement(c);
			// Only a SELECT that is a statement of its own is counted.
			if (this.GetCurrentState() == MissingSetNoCountOnAnalyzer.NoCountState.NoCountOff && c.Parent.RuleIndex == SqlServerParser.RULE_singleProgramStatement)
			{
				this.SetCurrentState(MissingSetNoCountOnAnalyzer.NoCountState.Inactive);
				this.ReportTokens(c.Start, c.Stop);
			}
		}
	}

	internal class TemporaryTableCreationAnalyzer : CodeAnalyzerBase

	{
		public TemporaryTableCreationAnalyzer(IIocContainer c) : base(c)
		{
		}

		public override void EnterCreateTableStatement([NotNull] SqlServerParser.CreateTableStatementContext context)
		{
			base.EnterCreateTableStatement(context);
			MultiPartName multiPartName = new MultiPartName(Container, context.nameWithDatabase());
			// Each CREATE TABLE whose name MultiPartName treats as temporary is reported at the
			// statement, whether or not the table is used later.
			if (multiPartName.IsTemporaryObjectName)
			{
				this.ReportContext(context);
			}
		}
	}
}
