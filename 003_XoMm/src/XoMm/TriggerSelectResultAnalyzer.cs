/*
 * Reports trigger SELECT statements whose outermost select list returns rows. A select-list item
 * without an assignment sets the mark, an INTO clause clears it, and leaving the outermost SELECT
 * reports the statement if the mark is still set.
 */
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Common.SqlServer;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace XoMm
{
	/// <summary>
	/// SELECT returning a result set inside a trigger.
	/// </summary>
	/// <seealso cref="Devart.SytaTor.CodeAnalysis.SqlServer.SqlModuleCodeAnalyzer" />
	internal class TriggerSelectResultAnalyzer : SqlModuleCodeAnalyzer
	{
		#region Types
		
		private class SelectResultTracker
		{
			private bool returnsRows;
			private int depth;
			public void Enter() {
				// Only the outermost SELECT resets the flag; nested selects just raise the depth.
				if (depth++ == 0) {
					returnsRows = false;
				}
			}
			public bool Exit() {
				// For example, at depth 2 a subquery exit compares 2 with 1 and returns false; the
				// outer exit then compares 1 and returns the flag.
				return depth-- == 1 && returnsRows;
			}
			public void SetReturnsRows(bool value) {
				// Items and INTO clauses inside subqueries are ignored, so only the outer select
				// list decides.
				if (depth == 1) {
					returnsRows = value;
				}
			}
		}
		
		#endregion	
		#region Fields

		private SelectResultTracker tracker;

		#endregion
		#region Constructors and Finalizers

		public TriggerSelectResultAnalyzer(IIocContainer container) : base(container) {
		}
		
		#endregion	
	
		#region Methods

		public override void EnterSelectListItem(SqlServerParser.SelectListItemContext context) {
			base.EnterSelectListItem(context);
			if (context.selectListAssignment() == null) {
				tracker?.SetReturnsRows(true);
			}
		}

		public override void EnterIntoClause([NotNull] SqlServerParser.IntoClauseContext context) {
			base.EnterIntoClause(context);
			tracker?.SetReturnsRows(false);
		}

		public override void EnterSelectStatement(SqlServerParser.SelectStatementContext context) {
			base.EnterSelectStatement(context);
			if (ModuleScope == SqlModuleScopeType.Trigger) {
				(tracker ?? (tracker = new SelectResultTracker())).Enter();
			} else {
				// Dropping the tracker outside a trigger makes the next trigger SELECT start a
				// fresh one at depth zero.
				tracker = null;
			}
		}

		public override void ExitSelectStatement(SqlServerParser.SelectStatementContext context) {
			base.ExitSelectStatement(context);
			if (tracker?.Exit() ?? false) {
				ReportContext(context);
			}
		}
		
		#endregion	
	}
}
