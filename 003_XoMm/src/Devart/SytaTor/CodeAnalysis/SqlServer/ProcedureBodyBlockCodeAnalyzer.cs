/*
 * Flags procedure bodies that are not a single compound block. IsSingleBlock accepts one compound
 * block, optionally followed by a second statement that has a Delimiter. Anything else reports the
 * body's first token of type 187 through OnNamedTokenFound. Bodies without a statement list are
 * skipped.
 */
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;

using Devart.SytaTor.CodeAnalysis;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace Devart.SytaTor.CodeAnalysis.SqlServer {
	internal class ProcedureBodyBlockCodeAnalyzer: SqlServerCodeAnalyzer {

		public ProcedureBodyBlockCodeAnalyzer ( IIocContainer c )
			: base( c ) {}

		public override void EnterProcedureBody ( SqlServerParser.ProcedureBodyContext c ) {
			base.EnterProcedureBody( c );
			
			var statements = c.queryStatements()?.programStatementList()?.programStatement();
			if (statements != null && !this.IsSingleBlock( statements )) {
				OnNamedTokenFound( c.GetToken( 187, 0 ).Symbol );
			}
		}

		bool IsSingleBlock ( SqlServerParser.ProgramStatementContext[] c ) {
			var len = c.Length;
			return (len == 1 || len == 2)
				&& c[0].compoundBlock() != null
				&& (c.Length == 1 || (c[1].Delimiter() != null));
		}
	}
}
