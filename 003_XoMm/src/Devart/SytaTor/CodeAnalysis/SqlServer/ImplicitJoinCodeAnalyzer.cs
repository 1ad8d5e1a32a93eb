/*
 * Flags table reference lists that hold more than one table reference, passing the whole list to
 * OnSqlSpaceFound; a list with a single reference is not reported.
 */
using Antlr4.Runtime.Misc;

using Devart.SytaTor.CodeAnalysis;
using Devart.SytaTor.Parser.SqlServer;

namespace Devart.SytaTor.CodeAnalysis.SqlServer {
	using Devart.Shell;

	internal class ImplicitJoinCodeAnalyzer: SqlServerCodeAnalyzer {

		public ImplicitJoinCodeAnalyzer ( IIocContainer c )
			: base( c ) {}

		public override void EnterTableReferences ( [NotNull] SqlServerParser.TableReferencesContext context ) {
			base.EnterTableReferences( context );

			if (context.tableReference().Length > 1) {
				this.OnSqlSpaceFound( context );
			}
		}
	}
}
