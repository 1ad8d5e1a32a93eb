/*
 * Inside trigger scope, flags RAISERROR statements in which any option of the raise-error clause
 * starts with token type 1238. Statements outside triggers, or without such an option, are left
 * alone.
 */
using System.Linq;

using Antlr4.Runtime.Misc;

using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace Devart.SytaTor.CodeAnalysis.SqlServer {

	internal class TriggerRaiseErrorOptionCodeAnalyzer: SqlModuleCodeAnalyzer {
		public TriggerRaiseErrorOptionCodeAnalyzer ( IIocContainer c )
			: base( c ) {}

		public override void EnterRaiseErrorStatement ( [NotNull] SqlServerParser.RaiseErrorStatementContext context ) {
			base.EnterRaiseErrorStatement( context );
			if (this.ModuleScope == SqlModuleScopeType.Trigger) {
				if (context.raiseErrorClause().raiseErrorOption().Any( reo => reo.Start.Type == 1238 )) {
					this.OnSqlSpaceFound( context );
				}
			}
		}
	}
}
