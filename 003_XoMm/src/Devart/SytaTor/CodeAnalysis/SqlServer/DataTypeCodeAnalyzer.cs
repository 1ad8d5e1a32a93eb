/*
 * Checks each SQL type node during the walk and passes it to OnSqlSpaceFound only when both the
 * inherited IsApplicable and HasIssue accept it.
 */
using Antlr4.Runtime.Misc;

using Devart.SytaTor.CodeAnalysis;
using Devart.SytaTor.Parser.SqlServer;

namespace Devart.SytaTor.CodeAnalysis.SqlServer {
	using Devart.Shell;

	internal class DataTypeCodeAnalyzer: SqlTypeCodeAnalyzer {

		public DataTypeCodeAnalyzer ( IIocContainer c )
			: base( c ) {}

		public override void EnterSqlType ( [NotNull] SqlServerParser.SqlTypeContext context ) {
			base.EnterSqlType( context );
			if (this.IsApplicable( context ) && this.HasIssue( context )) {
				this.OnSqlSpaceFound( context );
			}
		}
	}
}
