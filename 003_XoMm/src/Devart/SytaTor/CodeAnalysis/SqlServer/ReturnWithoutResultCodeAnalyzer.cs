/*
 * Inside procedure scope, as tracked by the inherited ModuleScope, flags RETURN statements that
 * carry no expression. Returns in other module scopes are not checked.
 */
using Antlr4.Runtime.Misc;

using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace Devart.SytaTor.CodeAnalysis.SqlServer {

	internal class ReturnWithoutResultCodeAnalyzer: SqlModuleCodeAnalyzer {
		public ReturnWithoutResultCodeAnalyzer ( IIocContainer container )
			: base( container ) {}

		public override void EnterReturnStatement ( [NotNull] SqlServerParser.ReturnStatementContext context ) {
			base.EnterReturnStatement( context );

			if (this.ModuleScope == SqlModuleScopeType.Procedure) {
				var expression = context.expressionBase();
				if (expression == null) {
					this.OnSqlSpaceFound( context );
				}
			}
		}
	}
}
