/*
 * Reports PRINT statements met while the innermost scope is a trigger, marking the span from the
 * statement's first token to its last.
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
	/// PRINT STATEMENT TRIGGER
	/// </summary>
	/// <seealso cref="Devart.SytaTor.CodeAnalysis.SqlServer.SqlModuleCodeAnalyzer" />
	internal class TriggerPrintAnalyzer : SqlModuleCodeAnalyzer
	{
		#region Constructors and Finalizers
		
		public TriggerPrintAnalyzer(IIocContainer container) : base(container) {
		}
		
		#endregion	
		
		#region Methods

		public override void EnterPrintStatement(SqlServerParser.PrintStatementContext context) {
			base.EnterPrintStatement(context);
			// Only the top of the scope stack is checked, so the trigger scope must be the
			// innermost one.
			if (ModuleScope == SqlModuleScopeType.Trigger) {
				ReportTokens(context.Start, context.Stop);
			}
		}
		#endregion				
	}
}
