/*
 * Flags EXECUTE calls that have no UserVariable token. The report spans the routine name from its
 * first token to its last through OnNamedTokenFound.
 */
using Antlr4.Runtime.Misc;

using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace Devart.SytaTor.CodeAnalysis.SqlServer {

	internal class ProcedureWithoutResultCodeAnalyzer: SqlServerCodeAnalyzer {

		public ProcedureWithoutResultCodeAnalyzer ( IIocContainer container )
			: base( container ) {}

		public override void EnterExecuteStoredRoutine ( [NotNull] SqlServerParser.ExecuteStoredRoutineContext context ) {
			base.EnterExecuteStoredRoutine( context );

			if (context.UserVariable() == null) {
				var storedRoutineNameToken = context.storedRoutineName();
				this.OnNamedTokenFound( storedRoutineNameToken.Start, storedRoutineNameToken.Stop );
			}
		}
	}
}
