/*
 * Flags select-list items that carry an alias in the preAlias position, passing each such item to
 * OnSqlSpaceFound as the parse-tree walk enters it.
 */
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;

using Devart.SytaTor.CodeAnalysis;
using Devart.SytaTor.Parser;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace Devart.SytaTor.CodeAnalysis.SqlServer {

	internal class AliasAssignmentCodeAnalyzer: SqlServerCodeAnalyzer {

		public AliasAssignmentCodeAnalyzer ( IIocContainer c )
			: base( c ) {}

		public override void EnterSelectListItemWithAlias ( [NotNull] SqlServerParser.SelectListItemWithAliasContext context ) {
			base.EnterSelectListItemWithAlias( context );

			// Items whose preAlias is null are not reported.
			if (context.preAlias != null) {
				this.OnSqlSpaceFound( context );
			}
		}
	}
}
