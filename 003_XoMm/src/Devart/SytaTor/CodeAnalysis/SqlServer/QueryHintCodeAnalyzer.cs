/*
 * Flags an OPTION clause when any of its query hints starts with a token type other than 1021,
 * 1025, 1128 or 1430. The report spans the whole clause, and a clause holding only those hints
 * stays silent.
 */
using System;
using System.Linq;

using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;

using Devart.SytaTor.CodeAnalysis;
using Devart.SytaTor.Parser.SqlServer;

namespace Devart.SytaTor.CodeAnalysis.SqlServer {

	internal class QueryHintCodeAnalyzer: SqlServerCodeAnalyzer {

		public QueryHintCodeAnalyzer ( Devart.Shell.IIocContainer c )
			: base( c ) {}

		public override void EnterOptionClause ( [NotNull] SqlServerParser.OptionClauseContext c ) {
			base.EnterOptionClause( c );
			if (c.queryHint().Any( p => {
					switch (p.Start.Type) {
						case 1021:
						case 1025:
						case 1128:
						case 1430:
							return false;
						default:
							return true;
					}
				} )) {
				this.OnNamedTokenFound( c.Start, c.Stop );
			}
		}
	}
}
