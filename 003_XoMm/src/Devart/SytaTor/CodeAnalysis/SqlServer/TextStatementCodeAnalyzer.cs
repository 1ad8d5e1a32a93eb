/*
 * Reports every WRITETEXT, UPDATETEXT and READTEXT statement unconditionally, passing the whole
 * statement node to OnSqlSpaceFound once the base handler has run. The three handlers differ only
 * in the rule they listen for.
 */
using Antlr4.Runtime.Misc;

using Devart.SytaTor.CodeAnalysis;
using Devart.SytaTor.Parser.SqlServer;

namespace Devart.SytaTor.CodeAnalysis.SqlServer {
	using Devart.Shell;

	internal class TextStatementCodeAnalyzer: SqlServerCodeAnalyzer {
		public TextStatementCodeAnalyzer ( IIocContainer c )
			: base( c ) {}

		public override void EnterWritetextStatement ( [NotNull] SqlServerParser.WritetextStatementContext context ) {
			base.EnterWritetextStatement( context );
			this.OnSqlSpaceFound( context );
		}

		public override void EnterUpdatetextStatement ( [NotNull] SqlServerParser.UpdatetextStatementContext context ) {
			base.EnterUpdatetextStatement( context );
			this.OnSqlSpaceFound( context );
		}

		public override void EnterReadtextStatement ( [NotNull] SqlServerParser.ReadtextStatementContext context ) {
			base.EnterReadtextStatement( context );
			this.OnSqlSpaceFound( context );
		}
	}
}
