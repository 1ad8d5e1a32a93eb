/*
 * Flags procedure statements whose object name starts with sp_, in any case, such as SP_Load.
 * MultiPartName isolates the object part, so the schema does not matter, and the name node is what
 * gets reported.
 */
using System;

using Antlr4.Runtime.Misc;

using Devart.SytaTor.CodeAnalysis;
using Devart.SytaTor.Parser.SqlServer;

namespace Devart.SytaTor.CodeAnalysis.SqlServer {
	using Devart.Shell;

	internal class ProcedureNamePrefixCodeAnalyzer: SqlServerCodeAnalyzer {

		public ProcedureNamePrefixCodeAnalyzer ( IIocContainer c )
			: base( c ) {}

		public override void EnterProcedureStatement ( [NotNull] SqlServerParser.ProcedureStatementContext c ) {
			base.EnterProcedureStatement( c );
			var name = c.nameWithSchema();
			if (new MultiPartName( this.GetContainer(), name ).ObjectName.StartsWith( "sp_", StringComparison.InvariantCultureIgnoreCase )) {
				this.OnSqlSpaceFound( name );
			}
		}
	}
}
