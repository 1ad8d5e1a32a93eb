/*
 * Reports every ExecCount node the walk enters, with no further condition, by passing it to
 * OnSqlSpaceFound after the base handler runs.
 */
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;

using Devart.SytaTor.CodeAnalysis;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace Devart.SytaTor.CodeAnalysis.SqlServer {
	internal class ExecCountCodeAnalyzer: SqlServerCodeAnalyzer {
		public ExecCountCodeAnalyzer ( IIocContainer c )
			: base( c ) {}

		public override void EnterExecCount ( SqlServerParser.ExecCountContext c ) {
			base.EnterExecCount( c );
			this.OnSqlSpaceFound( c );
		}
	}
}
